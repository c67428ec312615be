using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Model
{
    /// <summary>
    /// Landmark store persisted via SaveData; KML import; spatial lookup FindLandMarks.
    /// </summary>
    public class SavedLandMarks : LandMarks
    {
        /// <summary>
        /// Creates the SavedLandMarks.
        /// </summary>
        public SavedLandMarks(SaveData saveData)
        {
        }

        /// <summary>
        /// Add.
        /// </summary>
        public void Add(ILandMark landmark, bool arg1)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Content.
        /// </summary>
        public IDictionary<double, List<ILandMark>> Content { get; set; }

        /// <summary>
        /// Delete.
        /// </summary>
        public void Delete(ILandMark landmark)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// FindLandMarks.
        /// </summary>
        public List<ILandMark> FindLandMarks(TrackBounds bounds)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ImportFromKmlFile.
        /// </summary>
        public void ImportFromKmlFile(string fileName)
        {
            throw new NotImplementedException();
        }
    }
}
