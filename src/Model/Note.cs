using System;

namespace SelnoRa.Model
{
    /// <summary>
    /// One author's note on an event or a leg.
    /// </summary>
    public class Note
    {
        /// <summary>
        /// Creates an author's note.
        /// </summary>
        internal Note(string aAuthor, string aText)
        {
            Author = aAuthor;
            Text = aText;
        }

        /// <summary>
        /// Licence id of the note's author.
        /// </summary>
        internal string Author { get; private set; }

        /// <summary>
        /// Text of the note.
        /// </summary>
        public string Text { get; set; }
    }
}
