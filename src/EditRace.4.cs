using System.Windows.Forms;
using SelnoRa.Model;

namespace SelnoRa.View
{
    public partial class EditRace : UserControl, ITrackLoaderPanel
    {
    }
}
