using System;
using System.Windows.Forms;
using SelnoRa.Framework;

namespace SelnoRa.View
{
    /// <summary>
    /// Base of the objects that fill the main window's tab pages: it holds the page, tells whether
    /// the page is the one shown, enables or disables it, and calls TabPageSelected when its tab
    /// control selects it. Feature() names the features the page belongs to; the controls of a page
    /// of the rally (Feature.Rally) are disabled, and the page never counts as shown, without bit
    /// 64 of Register.AppCode; the code names no licence bit for the other features.
    /// </summary>
    public abstract class TabPageBase
    {
        private TabControl mTabControl;

        /// <summary>
        /// Takes aTabPage of aTabControl and follows the control's selection.
        /// </summary>
        public TabPageBase(TabControl aTabControl, TabPage aTabPage)
        {
            mTabControl = aTabControl;
            Page = aTabPage;
            foreach (Control lControl in Page.Controls) lControl.Enabled &= IsLicensed;
            mTabControl.SelectedIndexChanged += HandleSelectedIndexChanged;
        }

        /// <summary>
        /// The tab page.
        /// </summary>
        public TabPage Page { get; private set; }

        /// <summary>
        /// True while the page is the selected page of its tab control, that control is shown and
        /// the page is licensed; a page that is not shown is neither populated nor acts.
        /// </summary>
        public bool IsVisible
        {
            get { return mTabControl.SelectedTab == Page && mTabControl.Visible && IsLicensed; }
        }

        /// <summary>
        /// False for a page of the rally (Feature.Rally) without bit 64 of Register.AppCode.
        /// </summary>
        private bool IsLicensed
        {
            get { return Array.IndexOf(Feature(), SelnoRa.Framework.Modules.Feature.Rally) < 0 || (Register.AppCode & 64) != 0; }
        }

        /// <summary>
        /// Lets the user work on the page's controls.
        /// </summary>
        public void Enable()
        {
            Page.Enabled = true;
        }

        /// <summary>
        /// Greys out the page's controls.
        /// </summary>
        public void Disable()
        {
            Page.Enabled = false;
        }

        /// <summary>
        /// Called when the tab control selects the page; a page that shows data refreshes it here.
        /// The base has nothing to refresh.
        /// </summary>
        public virtual void TabPageSelected()
        {
        }

        /// <summary>
        /// The features the page belongs to; the base page belongs to none.
        /// </summary>
        protected virtual SelnoRa.Framework.Modules.Feature[] Feature()
        {
            return new SelnoRa.Framework.Modules.Feature[0];
        }

        private void HandleSelectedIndexChanged(object sender, EventArgs e)
        {
            if (mTabControl.SelectedTab == Page)
            {
                TabPageSelected();
            }
        }
    }
}
