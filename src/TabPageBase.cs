using System;
using System.Windows.Forms;

namespace SelnoRa.View
{
    /// <summary>
    /// Base of the objects that fill the main window's tab pages: it holds the page, tells whether
    /// the page is the one shown, enables or disables it, and calls TabPageSelected when its tab
    /// control selects it. Feature() names the features the page belongs to; no feature hides or
    /// disables a page here (the licence checks are the Register.AppCode tests of the pages).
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
            mTabControl.SelectedIndexChanged += HandleSelectedIndexChanged;
        }

        /// <summary>
        /// The tab page.
        /// </summary>
        public TabPage Page { get; private set; }

        /// <summary>
        /// True while the page is the selected page of its tab control and that control is shown.
        /// </summary>
        public bool IsVisible
        {
            get { return mTabControl.SelectedTab == Page && mTabControl.Visible; }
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
