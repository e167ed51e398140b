using System.Windows.Forms;
using IAStorUtil;

namespace IAStorIcon
{
    /// <summary>
    /// Container used to display balloon messages
    /// </summary>
    public sealed class BalloonInfo
    {
        #region Public methods

        /// <summary>
        /// Gets or sets the caption of the balloon message
        /// </summary>
        public string Title { get; set; }

        /// <summary>
        /// Gets icon used by the balloon message
        /// </summary>
        public ToolTipIcon Icon
        {
            // Icon is derived from Severity on every read; severities other than Error,
            // Information and Warning show no icon.
            get
            {
                switch (Severity)
                {
                    case IAStorUtil.EventSeverity.Error:
                        mIcon = ToolTipIcon.Error;
                        break;
                    case IAStorUtil.EventSeverity.Information:
                        mIcon = ToolTipIcon.Info;
                        break;
                    case IAStorUtil.EventSeverity.Warning:
                        mIcon = ToolTipIcon.Warning;
                        break;
                    default:
                        mIcon = ToolTipIcon.None;
                        break;
                }

                return mIcon;
            }
        }

        /// <summary>
        /// Gets or sets the balloon message description
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the severity of the balloon message
        /// </summary>
        public EventSeverity Severity { get; set; }

        #endregion Public methods

        #region Private fields

        /// <summary>
        /// Only written and read inside the Icon getter.
        /// </summary>
        ToolTipIcon mIcon;

        #endregion Private fields


    }
}
