/*
 * Shows a list of servo degrees for one position. SetDegrees hands ServoDegree objects to the
 * ObjectListView, whose Stream, Order and Degree columns read those properties by aspect name. The
 * constructor localizes the labels and the title.
 */
using System;
using System.Windows.Forms;

using BrightIdeasSoftware;
using JaltaVik.Robot;

namespace JaltaVik.ServoManager
{
    partial class PositionDetailDialog : Form
    {
        #region Properties

        /// <summary>
        /// The setter appends " - Position" and the getter returns the whole title, so setting
        /// "Wave" reads back "Wave - Position". A caption set after construction replaces the
        /// localized title.
        /// </summary>
        public String Caption
        {
            get
            {
                return this.Text;
            }
            set
            {
                this.Text = String.Format("{0} - Position", value);
            }
        }

        #endregion

        #region Constructor

        public PositionDetailDialog()
        {
            InitializeComponent();
            Locale();
        }

        #endregion

        #region 初始化

        public void SetDegrees(ServoDegree[] degrees)
        {
            _degreesView.SetObjects(degrees);
        }

        #endregion

        #region Helpers
        private String LZ(String text)
        {
            return Resources.LocaleHelper.GetString(text);
        }

        private void Locale()
        {
            this._btnOK.Text = LZ("UI.OK");
            this._colStream.Text = LZ("UI.Stream");
            this._colOrder.Text = LZ("UI.Order");
            this._colDegree.Text = LZ("UI.Degree");
            this.Text = LZ("UI.PositionDetail");
        }
        #endregion
    }
}
