using System;
using System.Collections.Generic;
using System.Text;
using SelnoRa.Framework;

namespace SelnoRa.Model
{
    /// <summary>
    /// The notes that several authors keep on an event or on one leg of it, one note per author.
    /// </summary>
    public class Notes
    {
        private List<Note> mNotes = new List<Note>();

        /// <summary>
        /// The note of this installation's licence holder, made on first use; null without a
        /// licence, because only a licensed user may author notes.
        /// </summary>
        public Note GetMine
        {
            get
            {
                if (Register.AppCode == 0 || string.IsNullOrEmpty(Register.Id))
                {
                    return null;
                }
                Note mine = mNotes.Find(n => n.Author == Register.Id);
                if (mine == null)
                {
                    mine = new Note(Register.Id, string.Empty);
                    mNotes.Add(mine);
                }
                return mine;
            }
        }

        /// <summary>
        /// All notes' texts, one after the other, with for each note a row of ranges holding its
        /// start and length in the text; the length is 0 for the reader's own note, so that only
        /// the other authors' notes are marked.
        /// </summary>
        public string ToString(out int[,] aRanges)
        {
            StringBuilder text = new StringBuilder();
            List<Note> shown = mNotes.FindAll(n => n.Text.Length > 0);
            aRanges = new int[shown.Count, 2];
            for (int i = 0; i < shown.Count; ++i)
            {
                if (text.Length > 0)
                {
                    text.Append('\n');
                }
                aRanges[i, 0] = text.Length;
                aRanges[i, 1] = shown[i].Author == Register.Id ? 0 : shown[i].Text.Length;
                text.Append(shown[i].Text);
            }
            return text.ToString();
        }

        /// <summary>
        /// The notes, for saving.
        /// </summary>
        internal IList<Note> List
        {
            get { return mNotes; }
        }

        /// <summary>
        /// Adds a note read from the event data file.
        /// </summary>
        internal void Add(string aAuthor, string aText)
        {
            mNotes.Add(new Note(aAuthor, aText));
        }
    }
}
