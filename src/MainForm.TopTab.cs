using System.Windows.Forms;
using System.Security.Permissions;
using SelnoRa.Model;
using SelnoRa.Framework;
using SelnoRa.Framework.Modules;

namespace SelnoRa.View {
   /// <summary>
   /// Main GUI window
   /// </summary>
   public partial class MainForm : TTForm {
      
      /// <summary>
      /// Top-level tabs of the main window, so that they can be referred to by index rather than by name.
      /// </summary>
      public enum TopTab {
         /// <summary>
         /// The values are tab indexes, so they must stay in the same order as the tabs on the
         /// form.
         /// </summary>
         Races = 0,
         Browse = 1,
         LogRallyEvent = 2,
         Notes = 3
      }
   }
}
