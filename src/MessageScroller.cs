/*
 * Shows a running log in a fixed set of labels. New messages fill the labels top to bottom; once
 * all are used, each text moves up one label and the newest message goes in the last one.
 */
using System.Windows.Forms;

namespace SelnoRa.View
{
    class MessageScroller
    {
        private Label[] mLabels;
        private int mCursor;

        public MessageScroller(Label[] aLabels)
        {
            mLabels = aLabels;
            HideAll();
        }

        public void ShowMessage(string aMessage)
        {
            if (mCursor < mLabels.Length)
            {
                mLabels[mCursor].Text = aMessage;
                mLabels[mCursor].Show();
                mCursor++;
            }
            else
            {
                // For example, with three labels holding m1, m2 and m3, a fourth message leaves
                // them holding m2, m3 and m4.
                for (int i = 0; i < (mLabels.Length - 1); ++i)
                {
                    mLabels[i].Text = mLabels[i + 1].Text;
                }
                mLabels[mLabels.Length - 1].Text = aMessage;
            }
        }

        public void HideAll()
        {
            foreach (var l1 in mLabels)
            {
                l1.Hide();
            }
        }
    }
}
