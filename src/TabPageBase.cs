using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SelnoRa.Framework;
using SelnoRa.Model;

namespace SelnoRa.View
{
    /// <summary>
    /// Abstract base of the *TabPage controllers: ctor(TabControl, TabPage), Page, IsVisible, Enable/Disable, virtual TabPageSelected(), protected virtual Feature[] Feature().
    /// </summary>
    public abstract class TabPageBase
    {
        /// <summary>
        /// Creates the TabPageBase.
        /// </summary>
        public TabPageBase(TabControl tabControl, TabPage tabPage)
        {
        }

        /// <summary>
        /// Disable.
        /// </summary>
        public void Disable()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Enable.
        /// </summary>
        public void Enable()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Feature.
        /// </summary>
        protected virtual SelnoRa.Framework.Modules.Feature[] Feature()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// IsVisible.
        /// </summary>
        public bool IsVisible { get; set; }

        /// <summary>
        /// Page.
        /// </summary>
        public TabPage Page { get; set; }

        /// <summary>
        /// TabPageSelected.
        /// </summary>
        public virtual void TabPageSelected()
        {
            throw new NotImplementedException();
        }
    }
}
