/*
 * Declares a loader panel's type, group and cleanup hook, plus IconInfo, whose fields follow the
 * Win32 ICONINFO layout: the icon flag, the hotspot, and the mask and colour bitmap handles.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SelnoRa.View
{
    internal interface ITrackLoaderPanel
    {
        TrackLoader.PanelType Type { get; }
        TrackLoader.PanelGroup Group { get; }
        void Cleanup();
    }

    // from http://stackoverflow.com/questions/74224/making-a-cursor-in-net
    public struct IconInfo
    {
        public bool fIcon;
        public int xHotspot;
        public int yHotspot;
        public IntPtr hbmMask;
        public IntPtr hbmColor;
    }
}
