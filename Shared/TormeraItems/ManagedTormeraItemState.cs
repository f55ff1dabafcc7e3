using System;

namespace TormeraItems
{
    /// <summary>
    /// The processing state of one item (a recording, a download): whether work on it runs, and
    /// the action the user asked for. The worker that processes the item sets IsProcessing and
    /// follows ActionRequested.
    /// </summary>
    public class ManagedTormeraItemState
    {
        /// <summary>
        /// What the user may ask of an item.
        /// </summary>
        public enum Action
        {
            AC_NONE = 0,
            AC_CANCEL
        }

        #region members
        private bool isProcessing;
        private Action requestedAction;
        #endregion

        public ManagedTormeraItemState()
        {
            this.isProcessing = false;
            this.requestedAction = Action.AC_NONE;
        }

        /// <summary>
        /// Raised when an action is asked for; the worker processing the item acts on it.
        /// </summary>
        public event EventHandler ActionRequested;

        /// <summary>
        /// True while work on the item runs. Starting work clears an earlier request.
        /// </summary>
        public bool IsProcessing
        {
            get { return this.isProcessing; }
            set
            {
                if (value && !this.isProcessing)
                {
                    this.requestedAction = Action.AC_NONE;
                }
                this.isProcessing = value;
            }
        }

        /// <summary>
        /// The last action asked for since the work started.
        /// </summary>
        public Action RequestedAction
        {
            get { return this.requestedAction; }
        }

        /// <summary>
        /// Asks the worker for an action; it is kept and announced through ActionRequested.
        /// </summary>
        public void RequestAction(Action action)
        {
            this.requestedAction = action;
            EventHandler handler = ActionRequested;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
