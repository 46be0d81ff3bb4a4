using System;
using System.Windows.Forms;

namespace BelvaLor.Controls.Xrd
{
    public partial class XrdFilterItemControl : UserControl
    {
        /// <summary>
        /// Gets or sets the xrd number.
        /// </summary>
        /// <value>The xrd number.</value>
        public int XrdNumber { get; set; }

        /// <summary>
        /// Sets the name of the xrd.
        /// </summary>
        /// <value>The name of the xrd.</value>
        public string XrdName
        {
            set { uxName.Text = value; }
        }

        /// <summary>
        /// Gets a value indicating whether [show95].
        /// </summary>
        /// <value><c>true</c> if [show95]; otherwise, <c>false</c>.</value>
        public bool Show95
        {
            // Reads the live checkbox state, so there is no cached copy to fall out of step.
            get { return uxShow95.Checked; }
        }

        /// <summary>
        /// Gets a value indicating whether [show75].
        /// </summary>
        /// <value><c>true</c> if [show75]; otherwise, <c>false</c>.</value>
        public bool Show75
        {
            get { return uxShow75.Checked; }
        }

        /// <summary>
        /// Gets a value indicating whether [show50].
        /// </summary>
        /// <value><c>true</c> if [show50]; otherwise, <c>false</c>.</value>
        public bool Show50
        {
            get { return uxShow50.Checked; }
        }

        /// <summary>
        /// Gets a value indicating whether [show points].
        /// </summary>
        /// <value><c>true</c> if [show points]; otherwise, <c>false</c>.</value>
        public bool ShowPoints
        {
            get { return uxShowPoints.Checked; }
        }

        /// <summary>
        /// Gets a value indicating whether [show vector].
        /// </summary>
        /// <value><c>true</c> if [show vector]; otherwise, <c>false</c>.</value>
        public bool ShowVector
        {
            get { return uxShowVector.Checked; }
        }

        /// <summary>
        /// Occurs when [filter changed event].
        /// </summary>
        public event EventHandler FilterChangedEvent;

        /// <summary>
        /// Initializes a new instance of the <see cref="XrdFilterItemControl"/> class.
        /// </summary>
        public XrdFilterItemControl()
        {
            // All five boxes start checked, and Checked is set before CheckedChanged is wired, so
            // construction raises no event.
            InitializeComponent();
        }

        /// <summary>
        /// Filters the changed.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void filterChanged(object sender, EventArgs e)
        {
            // Copying to a local first means a handler removed on another thread between the null
            // check and the call cannot cause a null reference.
            EventHandler handler = FilterChangedEvent;
            if (handler != null)
            {
                // The sender is this item, not the checkbox, so the host reads all five Show
                // properties and redraws, without knowing which box changed.
                handler(this, EventArgs.Empty);
            }
        }
    }
}
