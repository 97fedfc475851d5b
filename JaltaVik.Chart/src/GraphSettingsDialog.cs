/*
 * Splits a list of chart series into two lists by their Visible flag and lets the user move series
 * between them with the > and < buttons. A double click on a recorded row's color cell edits that
 * series' color. The two lists hold the caller's own series objects, so color edits change those
 * objects at once. The setter keeps each series' starting color by name, and Cancel writes those
 * colors back. The getter turns the current split back into Visible flags.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using BrightIdeasSoftware;
using JaltaVik.Chart.Resources;

namespace Jaltavik.Chart
{
    public partial class GraphSettingsDialog : Form
    { 
        #region Private Fields
        /// <summary>
        /// Both lists share their items with _chartSeriesList; moving a series between them never
        /// copies it.
        /// </summary>
        private List<ChartSeries> _avaliableSeriesList = new List<ChartSeries>();
        private List<ChartSeries> _recordedSeriesList = new List<ChartSeries>();
        private IList<ChartSeries> _chartSeriesList;

        /// <summary>
        /// Holds each series' color, keyed by Name, as it was when ChartSeriesList was last set.
        /// </summary>
        private Dictionary<string, Color> _colorMap = new Dictionary<string, Color>();
        #endregion  

        #region Public Properties
        
        /// <summary>
        /// 获得两个列表中的数据，决定哪些曲线是需要显示的。
        /// </summary>
        public IList<ChartSeries> ChartSeriesList
        {
            // Reading this property writes Visible on every series, so it applies the current
            // split whenever it is read, whatever button closed the dialog.
            get
            {
                foreach ( ChartSeries series in _avaliableSeriesList )
                {
                    series.Visible = false;
                }
                foreach ( ChartSeries series in _recordedSeriesList )
                {
                    series.Visible = true;
                }

                // Returns the same list instance that was set; only the series' Visible flags
                // differ.
                return _chartSeriesList;
            }

            set
            {
                _chartSeriesList = value;

                _avaliableSeriesList.Clear();
                _recordedSeriesList.Clear();
                _colorMap.Clear();
                
                // For a null or empty list the internal lists are cleared, but the list views and
                // buttons are not refreshed.
                if ( _chartSeriesList != null && _chartSeriesList.Count > 0 )
                {
                    foreach ( ChartSeries series in _chartSeriesList )
                    {
                        if ( series.Visible )
                        {
                            _recordedSeriesList.Add( series );
                        }
                        else
                        {
                            _avaliableSeriesList.Add( series );
                        }

                        // Dictionary.Add throws when two series share a Name.
                        _colorMap.Add( series.Name, series.Color );
                    }

                    SetObjects();
                    ButtonState();
                }
            }
        }
        #endregion
        
        #region Constructors
        public GraphSettingsDialog()
        {
            InitializeComponent();
            // Runs after InitializeComponent so the localized texts replace the designer texts.
            Locale();

            //Data Column
            this._colColor.ImageGetter = ColorImageGetter;
        }
        #endregion

        #region Private Member Functions
        private void Locale()
        {
            //Dialog
            this.Text = LZ( "UI.GraphSettings" );

            //Button
            this._btnOK.Text = LZ( "UI.OK" );
            this._btnCancel.Text = LZ( "UI.Cancel" );

            //Label
            this._lblDataA.Text = LZ( "UI.DataA" );
            this._lblDataR.Text = LZ( "UI.DataR" );

            //Data Column
            this._colColor.Text = LZ( "UI.Color" );
            this._colAvaliableDataCaption.Text = LZ( "UI.Caption" );
            this._colRecordedDataCaption.Text = LZ( "UI.Caption" );
        }

        private void ButtonState()
        {
            // OK can only be pressed while at least one series is recorded.
            this._btnOK.Enabled = _recordedSeriesList != null && _recordedSeriesList.Count >= 1;
            // Add and Remove follow the selection in their own source list.
            this._btnAdd.Enabled = this._dataListViewA.SelectedItems.Count > 0;
            this._btnRemove.Enabled = this._dataListViewR.SelectedItems.Count > 0;
        }

        private void SetObjects()
        {
            this._dataListViewA.SetObjects( _avaliableSeriesList );
            this._dataListViewR.SetObjects( _recordedSeriesList );
        }

        private string LZ( string text )
        {
            return LocaleHelper.GetString( text );
        }
        #endregion

        #region Event Handling
        private void _btnAdd_Click( object sender, EventArgs e )
        {
            // Each selected series is removed from the available list and appended to the end of
            // the recorded list. The views are then rebuilt from the lists.
            if ( this._dataListViewA.SelectedObjects != null )
            {
                foreach ( object obj in this._dataListViewA.SelectedObjects )
                {
                    ChartSeries interest = obj as ChartSeries;
                    
                    //Move item from avaliableSeriesList to recordedSeriesList
                    _avaliableSeriesList.Remove( interest );
                    _recordedSeriesList.Add( interest );
                }

                SetObjects();
                ButtonState();
            }
        }

        private void _btnRemove_Click( object sender, EventArgs e )
        {
            // Moves each selected series back, appending it to the end of the available list.
            if ( this._dataListViewR.SelectedObjects != null )
            {
                foreach ( object obj in this._dataListViewR.SelectedObjects )
                {
                    ChartSeries interest = obj as ChartSeries;

                    //Move item from recordedSeriesList to avaliableSeriesList
                    _recordedSeriesList.Remove( interest );
                    _avaliableSeriesList.Add( interest );
                }

                SetObjects();
                ButtonState();
            }
        }

        private void _dataListViewA_SelectionChanged(object sender, EventArgs e)
        {
            ButtonState();
        }

        private void _dataListViewR_SelectionChanged( object sender, EventArgs e )
        {
            ButtonState();
        }

        private void _dataListViewR_CellEditStarting( object sender, CellEditEventArgs e )
        {
            // Opens the color dialog modally as soon as editing starts, with the editor placed
            // over the cell's bounds.
            ColorCellEditor editor = new ColorCellEditor();
            ChartSeries interest = e.RowObject as ChartSeries;
            editor.Value = interest.Color;
            editor.Bounds = e.CellBounds;
            e.Control = editor;
            editor.ShowDialog();
        }

        private void _dataListViewR_CellEditFinishing(object sender, CellEditEventArgs e)
        {
            ( e.RowObject as ChartSeries ).Color = (Color)e.NewValue;
            this._dataListViewR.RefreshObject( e.RowObject );
        }

        private object ColorImageGetter( object rowObject )
        {
            ChartSeries interest = rowObject as ChartSeries;

            // A 52 by 22 bitmap leaves room for the 2-pixel frame drawn around a 50 by 20
            // rectangle at (1,1), matching the editor's swatch.
            Bitmap image = new Bitmap( 52, 22 );
            using ( Graphics g = Graphics.FromImage( image ) )
            {
                g.Clear( interest.Color );
                g.DrawRectangle( new Pen( SystemColors.WindowFrame, 2 ), new Rectangle( new Point( 1, 1 ), new Size( 50, 20 ) ) );
            }

            return image;
        }

        private void _btnCancel_Click( object sender, EventArgs e )
        {
            // Undoes every color edit made in the dialog by restoring the colors saved when the
            // list was set. Moves between the lists are not undone here.
            foreach ( ChartSeries series in _chartSeriesList )
            {
                series.Color = _colorMap[series.Name];
            }
        }
        #endregion
    }
}
