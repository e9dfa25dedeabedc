/*
 * Carries the outcome of a message box to event handlers: the MsgBoxResultReferences value and the
 * DialogResult button passed to the constructor, stored without checks and exposed through
 * get-only properties, so neither can change after construction.
 */
using System;
using System.Windows.Forms;

namespace App641488
{
    public class MsgBoxResultEventArgs : EventArgs
    {
        private MsgBoxResultReferences _resultReference;
        private DialogResult _resultButton;

        public MsgBoxResultEventArgs(MsgBoxResultReferences resultReference, DialogResult resultButton)
        {
            _resultReference = resultReference;
            _resultButton = resultButton;
        }

        /// <summary>
        /// Handlers read the value through this property and resultButton below.
        /// </summary>
        public MsgBoxResultReferences resultReference
        {
            get
            {
                return _resultReference;
            }
        }

        public DialogResult resultButton
        {
            get
            {
                return _resultButton;
            }
        }
    }
}
