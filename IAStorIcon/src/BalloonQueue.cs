using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IAStorIcon
{
    /// <summary>
    /// Queue used to synchronize the display of balloon messages
    /// Note: Due to delays in displaying messages on certain platforms,
    /// a delay to should be used when posting messages to the queue.
    /// </summary>
    public class BalloonQueue
    {
        #region Public methods

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="icon">NotifyIcon used to display messages</param>
        public BalloonQueue(NotifyIcon icon)
        {
            // With a null icon no handlers are attached and DisplayTime stays 0, and a later
            // displayBalloon call would fail on the null mIcon.
            if (icon != null)
            {
                mIcon = icon;

                mIcon.BalloonTipClosed += new EventHandler(mIcon_BalloonTipClosed);
                // Clicking a balloon advances the queue the same way closing does.
                mIcon.BalloonTipClicked += new EventHandler(mIcon_BalloonTipClosed);
                // Milliseconds, passed to ShowBalloonTip and used to estimate when the current
                // balloon ends.
                DisplayTime = 9000;
            }
        }

        /// <summary>
        /// Queue the supplied balloon text
        /// </summary>
        /// <param name="info">Text used to display information via the balloon</param>
        public void Post(BalloonInfo info)
        {
            // Post, Flush and the close handler share this lock so the queue and the
            // current-balloon state change together.
            lock (mQueue)
            {
                if (mCurrentDisplayInfo == null)
                {
                    displayBalloon(info);
                }
                else
                {
                    mQueue.Enqueue(info);

                    // If the previous balloon's expected display time has passed without a close
                    // event, the queue moves on instead of waiting for one.
                    if (mLastMessage < DateTime.Now)
                    {
                        displayBalloon(mQueue.Dequeue());
                    }
                }
            }
        }

        public int DisplayTime { get; set; }

        /// <summary>
        /// Drops pending balloons only; one already showing stays on screen.
        /// </summary>
        public void Flush()
        {
            lock (mQueue)
            {
                mQueue.Clear();
            }
        }
        #endregion Public methods

        #region Constructors

        private BalloonQueue()
        {
        }

        #endregion Constructors

        #region Private fields

        NotifyIcon mIcon;

        BalloonInfo mCurrentDisplayInfo;

        Queue<BalloonInfo> mQueue = new Queue<BalloonInfo>();

        /// <summary>
        /// Set to the current time plus DisplayTime each time a balloon is shown; starts at
        /// construction time.
        /// </summary>
        DateTime mLastMessage = DateTime.Now;

        #endregion Private fields

        #region Private Event Processing

        private void mIcon_BalloonTipClosed(object sender, EventArgs e)
        {
            lock (mQueue)
            {
                if (mQueue.Count > 0)
                {
                    displayBalloon(mQueue.Dequeue());
                }
                else
                {
                    // Clearing this lets the next Post show its balloon at once instead of queuing
                    // it.
                    mCurrentDisplayInfo = null;
                }
            }
        }

        #endregion Private Event Processing

        #region Private Methods

        /// <summary>
        /// Displays a balloon tooltip message
        /// </summary>
        /// <param name="info">BalloonInfo to be displayed</param>
        private void displayBalloon(BalloonInfo info)
        {
            mCurrentDisplayInfo = info;

            mIcon.ShowBalloonTip(DisplayTime, info.Title, info.Description, info.Icon);

            mLastMessage = DateTime.Now.AddMilliseconds(DisplayTime);
        }

        #endregion Private methods
    }
}
