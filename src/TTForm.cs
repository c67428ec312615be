using System;
using System.Windows.Forms;

namespace SelnoRa.View
{
    /// <summary>
    /// Common base of the program's forms and dialogs; they use only what Form gives.
    /// </summary>
    public partial class TTForm : Form
    {
    }
}
