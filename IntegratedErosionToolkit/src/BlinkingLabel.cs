using System;
using System.Windows.Forms;
using System.Drawing;

namespace IntegratedErosionToolkit
{
    /// <summary>
    /// Label that swaps its Image with a warning image on a timer while it is visible.
    /// </summary>
    public class BlinkingLabel : Label
    {
        private int _blinkRate;
        [System.ComponentModel.DefaultValue(500)]
        [System.ComponentModel.Description(
        "Time in milliseconds to blink")]
        public int blinkRate
        {
            get { return _blinkRate; }
            set
            {
                _blinkRate = value;
            }
        }

        private System.Drawing.Image _first;
        private System.Drawing.Image _second;

        [System.ComponentModel.Editor(
        typeof(System.Drawing.Design.ImageEditor),
        typeof(System.Drawing.Design.UITypeEditor))]
        [System.ComponentModel.Description(
        "The second image to blink to")]

        private System.Drawing.Image SecondImage
        {
            get { return _second; }
            set
            {
                _second = value;
            }
        }

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The timer of the last Blink, so that a new one replaces it instead of running beside it.
        /// </summary>
        private System.Windows.Forms.Timer timer;

        /// <summary>
        /// Initializes a new instance of the <see cref="BlinkingLabel"/> class.
        /// </summary>
        public BlinkingLabel()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();
            // Default blink interval in milliseconds, matching the DefaultValue attribute above.
            this._blinkRate = 500;
            // Taken again each time blinking starts, so an Image assigned later by the designer is
            // what the blink returns to.
            this._first = this.Image;
            this._second = IntegratedErosionToolkit.Properties.Resources.warning_red;

            // Blinking is driven only by visibility changes; setting Visible true starts a new
            // timer each time, in place of the last one.
            VisibleChanged += BlinkingLabel_VisibleChanged;
        }

        public BlinkingLabel(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            // This call is required by the Windows Form Designer.
            InitializeComponent();
            this._first = this.Image;
            this._second = IntegratedErosionToolkit.Properties.Resources.warning_red;

            this._blinkRate = 500;

            VisibleChanged += BlinkingLabel_VisibleChanged;
        }

        // this method is called when the visibility of the item changes (always after the prop is set)
        // thus will continue to blink until the obj is no longer visible.
        void BlinkingLabel_VisibleChanged(object sender, EventArgs e)
        {
            Blink();
        }

        // this function begins the blinking
        private void Blink()
        {
            // set up the timer, stopping the one of an earlier show
            if (timer != null)
                timer.Dispose();
            timer = new System.Windows.Forms.Timer();
            // Timer.Interval must be greater than zero or setting it throws.
            timer.Interval = _blinkRate;

            // when the object is visible, add the timer event and start the timer
            if(this.Visible)
            {
                // A timer is only wired up when visible; a hide event creates a timer that is
                // never started. The image shown now is the one the blink returns to.
                if (this.Image != this._second)
                    this._first = this.Image;
                timer.Tick += new EventHandler(timer_Tick);
                timer.Start();
            }
        }

        void timer_Tick(object sender, EventArgs e)
        {
            // if the obj is visible, continue blinking
            if (this.Visible)
                this.Image = (this.Image == this._second) ? this._first : this._second;
            // otherwise stop the timer
            else
                ((System.Windows.Forms.Timer)sender).Stop();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
