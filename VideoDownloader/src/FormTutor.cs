/*
 * A borderless five-step tutorial window that shows one step at a time and is paged with the arrow
 * buttons. Each step is a picture, a bold title and a caption placed at the same spot, and only
 * one set is visible at a time. The static Step field records which set is showing, and both arrow
 * handlers branch on it. Reaching the end, pressing Skip or pressing the close button all run
 * bClose_Click. That handler restores step 1 and hides the form, so the same instance can be shown
 * again from the start.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VideoDownloader
{
	public class FormTutor : System.Windows.Forms.Form
	{

		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Current step, 1 to 5, kept in step with which picture, title and text set is visible. It
        /// is static, so it is shared by every FormTutor instance and keeps its value while the
        /// form is hidden.
        /// </summary>
        public static int Step = 1;

        /// <summary>
        /// Each StepN picture, title and text triple sits at the same location as the others. Only
        /// Visible decides which step shows, and the designer makes step 1 the only visible set at
        /// creation.
        /// </summary>
        public System.Windows.Forms.PictureBox Step1Picture;
        /// <summary>
        /// Gray panel set 2 pixels larger on each side than the step pictures. It is added to
        /// Controls last, so it sits behind them and shows as a frame.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button button1;
        public System.Windows.Forms.Label Step1Title;
        public System.Windows.Forms.Label Step1Text;

        public System.Windows.Forms.PictureBox Step2Picture;
        public System.Windows.Forms.PictureBox Step3Picture;
        public System.Windows.Forms.PictureBox Step4Picture;
        public System.Windows.Forms.PictureBox Step5Picture;

        public System.Windows.Forms.Label Step2Title;
        public System.Windows.Forms.Label Step3Title;
        public System.Windows.Forms.Label Step4Title;
        public System.Windows.Forms.Label Step5Title;

        public System.Windows.Forms.Label Step2Text;
        public System.Windows.Forms.Label Step3Text;
        public System.Windows.Forms.Label Step4Text;
        public System.Windows.Forms.Label Step5Text;

        private ZCtrls.BitmapButton bClose;
        private System.Windows.Forms.Button btnSkip;
        private System.Windows.Forms.Button btnRight;
        private System.Windows.Forms.Button btnLeft;

		public FormTutor()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

        /// <summary>
        /// The form has FormBorderStyle.None, so moving the pointer with the left button held is
        /// passed to FormMover.Move instead.
        /// </summary>
        private void FormTutor_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                FormMover.Move(this);
            }
        }

        /// <summary>
        /// Hides steps 2 to 5 and shows step 1, whatever the current step is, so the visible
        /// controls match Step = 1 again.
        /// </summary>
        private void bClose_Click(object sender, System.EventArgs e)
        {
            Step5Picture.Visible = false;
            Step5Text.Visible = false;
            Step5Title.Visible = false;

            Step4Picture.Visible = false;
            Step4Text.Visible = false;
            Step4Title.Visible = false;

            Step3Picture.Visible = false;
            Step3Text.Visible = false;
            Step3Title.Visible = false;

            Step2Picture.Visible = false;
            Step2Text.Visible = false;
            Step2Title.Visible = false;

            Step1Picture.Visible = true;
            Step1Text.Visible = true;
            Step1Title.Visible = true;

            Step = 1;
            // Only hides the window rather than closing it, which keeps the instance and its reset
            // state for the next display.
            this.Visible = false;
        }

        private void btnSkip_Click(object sender, EventArgs e)
        {
            // Skipping is the same as closing: the tutorial resets to step 1 and hides.
            bClose_Click(this, new EventArgs());
        }

        /// <summary>
        /// Moves one step forward by hiding the current set, showing the next and incrementing
        /// Step. For example, with Step 3 it hides the step 3 set, shows step 4 and sets Step to 4.
        /// </summary>
        private void btnRight_Click(object sender, EventArgs e)
        {
            if (Step == 1)
            {
                Step1Picture.Visible = false;
                Step1Text.Visible = false;
                Step1Title.Visible = false;

                Step2Picture.Visible = true;
                Step2Text.Visible = true;
                Step2Title.Visible = true;
                Step = 2;
                // This return is needed: without it, the Step == 2 test just below would match the
                // new value and advance again, cascading through every step to the close.
                return;
            }
            if (Step == 2)
            {
                Step2Picture.Visible = false;
                Step2Text.Visible = false;
                Step2Title.Visible = false;

                Step3Picture.Visible = true;
                Step3Text.Visible = true;
                Step3Title.Visible = true;
                Step = 3;
                return;
            }
            if (Step == 3)
            {
                Step3Picture.Visible = false;
                Step3Text.Visible = false;
                Step3Title.Visible = false;

                Step4Picture.Visible = true;
                Step4Text.Visible = true;
                Step4Title.Visible = true;
                Step = 4;
                return;
            }
            if (Step == 4)
            {
                Step4Picture.Visible = false;
                Step4Text.Visible = false;
                Step4Title.Visible = false;

                Step5Picture.Visible = true;
                Step5Text.Visible = true;
                Step5Title.Visible = true;
                Step = 5;
                return;
            }
            if (Step == 5)
            {
                // On the last step, forward acts as finish and resets and hides the form.
                bClose_Click(this, new EventArgs());
                return;
            }
        }

        /// <summary>
        /// Moves one step back, the mirror of btnRight_Click. At Step 1 no branch matches, so
        /// nothing changes.
        /// </summary>
        private void btnLeft_Click(object sender, EventArgs e)
        {
            if (Step == 2)
            {
                Step2Picture.Visible = false;
                Step2Text.Visible = false;
                Step2Title.Visible = false;

                Step1Picture.Visible = true;
                Step1Text.Visible = true;
                Step1Title.Visible = true;

                Step = 1;
                return;
            }
            if (Step == 3)
            {
                Step3Picture.Visible = false;
                Step3Text.Visible = false;
                Step3Title.Visible = false;

                Step2Picture.Visible = true;
                Step2Text.Visible = true;
                Step2Title.Visible = true;
                Step = 2;
                return;
            }
            if (Step == 4)
            {
                Step4Picture.Visible = false;
                Step4Text.Visible = false;
                Step4Title.Visible = false;

                Step3Picture.Visible = true;
                Step3Text.Visible = true;
                Step3Title.Visible = true;
                Step = 3;
                return;
            }
            if (Step == 5)
            {
                Step5Picture.Visible = false;
                Step5Text.Visible = false;
                Step5Title.Visible = false;

                Step4Picture.Visible = true;
                Step4Text.Visible = true;
                Step4Title.Visible = true;
                Step = 4;
                return;
            }
        }

        /// <summary>
        /// Hover feedback: entering sets a red border and leaving sets gray 160. The designer's
        /// starting border is gray 200, so after the first hover the border is slightly darker than
        /// at creation.
        /// </summary>
        private void btnRight_MouseEnter(object sender, EventArgs e)
        {
            btnRight.FlatAppearance.BorderColor = Color.FromArgb(166, 51, 46);
        }
        private void btnRight_MouseLeave(object sender, EventArgs e)
        {
            btnRight.FlatAppearance.BorderColor = Color.FromArgb(160, 160, 160);
        }
        private void btnLeft_MouseEnter(object sender, EventArgs e)
        {
            btnLeft.FlatAppearance.BorderColor = Color.FromArgb(166, 51, 46);
        }
        private void btnLeft_MouseLeave(object sender, EventArgs e)
        {
            btnLeft.FlatAppearance.BorderColor = Color.FromArgb(160, 160, 160);
        }
        private void btnSkip_MouseEnter(object sender, EventArgs e)
        {
            btnSkip.FlatAppearance.BorderColor = Color.FromArgb(166, 51, 46);
        }
        private void btnSkip_MouseLeave(object sender, EventArgs e)
        {
            btnSkip.FlatAppearance.BorderColor = Color.FromArgb(160, 160, 160);
        }

        /// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer's components container is disposed here. The child controls are
			// released through base.Dispose.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#region Windows Form Designer generated code
		
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTutor));
            this.Step1Picture = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.Step1Title = new System.Windows.Forms.Label();
            this.Step1Text = new System.Windows.Forms.Label();
            this.Step2Picture = new System.Windows.Forms.PictureBox();
            this.Step3Picture = new System.Windows.Forms.PictureBox();
            this.Step4Picture = new System.Windows.Forms.PictureBox();
            this.Step5Picture = new System.Windows.Forms.PictureBox();
            this.Step2Title = new System.Windows.Forms.Label();
            this.Step3Title = new System.Windows.Forms.Label();
            this.Step4Title = new System.Windows.Forms.Label();
            this.Step5Title = new System.Windows.Forms.Label();
            this.Step2Text = new System.Windows.Forms.Label();
            this.Step3Text = new System.Windows.Forms.Label();
            this.Step4Text = new System.Windows.Forms.Label();
            this.Step5Text = new System.Windows.Forms.Label();
            this.bClose = new ZCtrls.BitmapButton();
            this.btnSkip = new System.Windows.Forms.Button();
            this.btnRight = new System.Windows.Forms.Button();
            this.btnLeft = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Step1Picture)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Step2Picture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Step3Picture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Step4Picture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Step5Picture)).BeginInit();
            this.SuspendLayout();
            // 
            // Step1Picture
            // 
            this.Step1Picture.BackColor = System.Drawing.Color.White;
            this.Step1Picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Step1Picture.Image = ((System.Drawing.Image)(resources.GetObject("Step1Picture.Image")));
            this.Step1Picture.InitialImage = null;
            this.Step1Picture.Location = new System.Drawing.Point(40, 20);
            this.Step1Picture.Name = "Step1Picture";
            this.Step1Picture.Size = new System.Drawing.Size(720, 400);
            this.Step1Picture.TabIndex = 0;
            this.Step1Picture.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.panel1.Controls.Add(this.button1);
            this.panel1.Location = new System.Drawing.Point(38, 18);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(724, 404);
            this.panel1.TabIndex = 1;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 2;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // Step1Title
            // 
            this.Step1Title.AutoSize = true;
            this.Step1Title.BackColor = System.Drawing.Color.Transparent;
            this.Step1Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step1Title.Location = new System.Drawing.Point(129, 446);
            this.Step1Title.Name = "Step1Title";
            this.Step1Title.Size = new System.Drawing.Size(52, 16);
            this.Step1Title.TabIndex = 5;
            this.Step1Title.Text = "Step 1";
            // 
            // Step1Text
            // 
            this.Step1Text.AutoSize = true;
            this.Step1Text.BackColor = System.Drawing.Color.Transparent;
            this.Step1Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step1Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step1Text.Location = new System.Drawing.Point(129, 469);
            this.Step1Text.Name = "Step1Text";
            this.Step1Text.Size = new System.Drawing.Size(366, 16);
            this.Step1Text.TabIndex = 6;
            this.Step1Text.Text = "Go to the page with video you need to download and convert";
            // 
            // Step2Picture
            // 
            this.Step2Picture.BackColor = System.Drawing.Color.White;
            this.Step2Picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Step2Picture.Image = ((System.Drawing.Image)(resources.GetObject("Step2Picture.Image")));
            this.Step2Picture.InitialImage = null;
            this.Step2Picture.Location = new System.Drawing.Point(40, 20);
            this.Step2Picture.Name = "Step2Picture";
            this.Step2Picture.Size = new System.Drawing.Size(720, 400);
            this.Step2Picture.TabIndex = 7;
            this.Step2Picture.TabStop = false;
            this.Step2Picture.Visible = false;
            // 
            // Step3Picture
            // 
            this.Step3Picture.BackColor = System.Drawing.Color.White;
            this.Step3Picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Step3Picture.Image = ((System.Drawing.Image)(resources.GetObject("Step3Picture.Image")));
            this.Step3Picture.InitialImage = null;
            this.Step3Picture.Location = new System.Drawing.Point(40, 20);
            this.Step3Picture.Name = "Step3Picture";
            this.Step3Picture.Size = new System.Drawing.Size(720, 400);
            this.Step3Picture.TabIndex = 8;
            this.Step3Picture.TabStop = false;
            this.Step3Picture.Visible = false;
            // 
            // Step4Picture
            // 
            this.Step4Picture.BackColor = System.Drawing.Color.White;
            this.Step4Picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Step4Picture.Image = ((System.Drawing.Image)(resources.GetObject("Step4Picture.Image")));
            this.Step4Picture.InitialImage = null;
            this.Step4Picture.Location = new System.Drawing.Point(40, 20);
            this.Step4Picture.Name = "Step4Picture";
            this.Step4Picture.Size = new System.Drawing.Size(720, 400);
            this.Step4Picture.TabIndex = 9;
            this.Step4Picture.TabStop = false;
            this.Step4Picture.Visible = false;
            // 
            // Step5Picture
            // 
            this.Step5Picture.BackColor = System.Drawing.Color.White;
            this.Step5Picture.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Step5Picture.Image = ((System.Drawing.Image)(resources.GetObject("Step5Picture.Image")));
            this.Step5Picture.InitialImage = null;
            this.Step5Picture.Location = new System.Drawing.Point(40, 20);
            this.Step5Picture.Name = "Step5Picture";
            this.Step5Picture.Size = new System.Drawing.Size(720, 400);
            this.Step5Picture.TabIndex = 10;
            this.Step5Picture.TabStop = false;
            this.Step5Picture.Visible = false;
            // 
            // Step2Title
            // 
            this.Step2Title.AutoSize = true;
            this.Step2Title.BackColor = System.Drawing.Color.Transparent;
            this.Step2Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step2Title.Location = new System.Drawing.Point(129, 446);
            this.Step2Title.Name = "Step2Title";
            this.Step2Title.Size = new System.Drawing.Size(52, 16);
            this.Step2Title.TabIndex = 11;
            this.Step2Title.Text = "Step 2";
            this.Step2Title.Visible = false;
            // 
            // Step3Title
            // 
            this.Step3Title.AutoSize = true;
            this.Step3Title.BackColor = System.Drawing.Color.Transparent;
            this.Step3Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step3Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step3Title.Location = new System.Drawing.Point(129, 446);
            this.Step3Title.Name = "Step3Title";
            this.Step3Title.Size = new System.Drawing.Size(52, 16);
            this.Step3Title.TabIndex = 12;
            this.Step3Title.Text = "Step 3";
            this.Step3Title.Visible = false;
            // 
            // Step4Title
            // 
            this.Step4Title.AutoSize = true;
            this.Step4Title.BackColor = System.Drawing.Color.Transparent;
            this.Step4Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step4Title.Location = new System.Drawing.Point(129, 446);
            this.Step4Title.Name = "Step4Title";
            this.Step4Title.Size = new System.Drawing.Size(52, 16);
            this.Step4Title.TabIndex = 13;
            this.Step4Title.Text = "Step 4";
            this.Step4Title.Visible = false;
            // 
            // Step5Title
            // 
            this.Step5Title.AutoSize = true;
            this.Step5Title.BackColor = System.Drawing.Color.Transparent;
            this.Step5Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step5Title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step5Title.Location = new System.Drawing.Point(129, 446);
            this.Step5Title.Name = "Step5Title";
            this.Step5Title.Size = new System.Drawing.Size(52, 16);
            this.Step5Title.TabIndex = 14;
            this.Step5Title.Text = "Step 5";
            this.Step5Title.Visible = false;
            // 
            // Step2Text
            // 
            this.Step2Text.AutoSize = true;
            this.Step2Text.BackColor = System.Drawing.Color.Transparent;
            this.Step2Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step2Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step2Text.Location = new System.Drawing.Point(129, 469);
            this.Step2Text.Name = "Step2Text";
            this.Step2Text.Size = new System.Drawing.Size(251, 16);
            this.Step2Text.TabIndex = 15;
            this.Step2Text.Text = "Copy address string of page to clipboard";
            this.Step2Text.Visible = false;
            // 
            // Step3Text
            // 
            this.Step3Text.AutoSize = true;
            this.Step3Text.BackColor = System.Drawing.Color.Transparent;
            this.Step3Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step3Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step3Text.Location = new System.Drawing.Point(129, 469);
            this.Step3Text.Name = "Step3Text";
            this.Step3Text.Size = new System.Drawing.Size(291, 16);
            this.Step3Text.TabIndex = 16;
            this.Step3Text.Text = "Paste address of video to URL field in converter";
            this.Step3Text.Visible = false;
            // 
            // Step4Text
            // 
            this.Step4Text.AutoSize = true;
            this.Step4Text.BackColor = System.Drawing.Color.Transparent;
            this.Step4Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step4Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step4Text.Location = new System.Drawing.Point(129, 469);
            this.Step4Text.Name = "Step4Text";
            this.Step4Text.Size = new System.Drawing.Size(405, 16);
            this.Step4Text.TabIndex = 17;
            this.Step4Text.Text = "Press the \"Download & Convert\" button and wait while video converts";
            this.Step4Text.Visible = false;
            // 
            // Step5Text
            // 
            this.Step5Text.AutoSize = true;
            this.Step5Text.BackColor = System.Drawing.Color.Transparent;
            this.Step5Text.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Step5Text.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(67)))), ((int)(((byte)(108)))));
            this.Step5Text.Location = new System.Drawing.Point(129, 469);
            this.Step5Text.Name = "Step5Text";
            this.Step5Text.Size = new System.Drawing.Size(188, 16);
            this.Step5Text.TabIndex = 18;
            this.Step5Text.Text = "Now you can watch your video";
            this.Step5Text.Visible = false;
            // 
            // bClose
            // 
            this.bClose.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            this.bClose.FocusRectangleEnabled = true;
            this.bClose.Image = null;
            this.bClose.ImageBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(138)))), ((int)(((byte)(205)))), ((int)(((byte)(255)))));
            this.bClose.ImageBorderEnabled = false;
            this.bClose.ImageDropShadow = true;
            this.bClose.ImageFocused = ((System.Drawing.Image)(resources.GetObject("bClose.ImageFocused")));
            this.bClose.ImageInactive = ((System.Drawing.Image)(resources.GetObject("bClose.ImageInactive")));
            this.bClose.ImageMouseOver = ((System.Drawing.Image)(resources.GetObject("bClose.ImageMouseOver")));
            this.bClose.ImageNormal = ((System.Drawing.Image)(resources.GetObject("bClose.ImageNormal")));
            this.bClose.ImagePressed = ((System.Drawing.Image)(resources.GetObject("bClose.ImagePressed")));
            this.bClose.InnerBorderColor = System.Drawing.Color.LightGray;
            this.bClose.InnerBorderColor_Focus = System.Drawing.Color.LightBlue;
            this.bClose.InnerBorderColor_MouseOver = System.Drawing.Color.Gold;
            this.bClose.Location = new System.Drawing.Point(775, 18);
            this.bClose.Name = "bClose";
            this.bClose.OffsetPressedContent = true;
            this.bClose.Size = new System.Drawing.Size(13, 13);
            this.bClose.StretchImage = false;
            this.bClose.TabIndex = 19;
            this.bClose.TextDropShadow = true;
            this.bClose.UseVisualStyleBackColor = true;
            this.bClose.Click += new System.EventHandler(this.bClose_Click);
            // 
            // btnSkip
            // 
            this.btnSkip.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnSkip.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSkip.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSkip.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.btnSkip.Location = new System.Drawing.Point(675, 450);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(85, 50);
            this.btnSkip.TabIndex = 20;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.btnSkip_Click);
            this.btnSkip.MouseEnter += new EventHandler(btnSkip_MouseEnter);
            this.btnSkip.MouseLeave += new EventHandler(btnSkip_MouseLeave);
            // 
            // btnRight
            // 
            this.btnRight.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnRight.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRight.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnRight.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.btnRight.Location = new System.Drawing.Point(566, 450);
            this.btnRight.Name = "btnRight";
            this.btnRight.Size = new System.Drawing.Size(48, 50);
            this.btnRight.TabIndex = 21;
            this.btnRight.Text = ">";
            this.btnRight.UseVisualStyleBackColor = true;
            this.btnRight.Click += new System.EventHandler(this.btnRight_Click);
            this.btnRight.MouseEnter += new EventHandler(btnRight_MouseEnter);
            this.btnRight.MouseLeave += new EventHandler(btnRight_MouseLeave);
            // 
            // btnLeft
            // 
            this.btnLeft.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            this.btnLeft.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnLeft.Font = new System.Drawing.Font("Arial", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnLeft.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(120)))), ((int)(((byte)(120)))), ((int)(((byte)(120)))));
            this.btnLeft.Location = new System.Drawing.Point(40, 450);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(48, 50);
            this.btnLeft.TabIndex = 22;
            this.btnLeft.Text = "<";
            this.btnLeft.UseVisualStyleBackColor = true;
            this.btnLeft.Click += new System.EventHandler(this.btnLeft_Click);
            this.btnLeft.MouseEnter += new EventHandler(btnLeft_MouseEnter);
            this.btnLeft.MouseLeave += new EventHandler(btnLeft_MouseLeave);
            // 
            // FormTutor
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(800, 550);
            this.ControlBox = false;
            this.Controls.Add(this.btnLeft);
            this.Controls.Add(this.btnRight);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.Step5Text);
            this.Controls.Add(this.Step4Text);
            this.Controls.Add(this.Step3Text);
            this.Controls.Add(this.Step2Text);
            this.Controls.Add(this.Step5Title);
            this.Controls.Add(this.Step4Title);
            this.Controls.Add(this.Step3Title);
            this.Controls.Add(this.Step2Title);
            this.Controls.Add(this.Step5Picture);
            this.Controls.Add(this.Step4Picture);
            this.Controls.Add(this.Step3Picture);
            this.Controls.Add(this.Step2Picture);
            this.Controls.Add(this.Step1Text);
            this.Controls.Add(this.Step1Title);
            this.Controls.Add(this.Step1Picture);
            this.Controls.Add(this.panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "FormTutor";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Tutorial";
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FormTutor_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.Step1Picture)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Step2Picture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Step3Picture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Step4Picture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Step5Picture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
    }
}
