using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.Framework
{
    /// <summary>
    /// Bitmap to Cursor via Win32 CreateIconIndirect (cf.
    /// </summary>
    public static class CustomCursor
    {
        /// <summary>
        /// CreateCursor.
        /// </summary>
        public static Cursor CreateCursor(Bitmap bm, int arg1, int arg2)
        {
            throw new NotImplementedException();
        }
    }
}
