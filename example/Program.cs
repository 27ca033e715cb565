/*
 * A short host program: four JMotor axes (X, Y, Z, A) in a JMotorMgr, the XY jog panel bound to
 * it and a button that opens the settings of the four axes. The settings are read from example.ini
 * beside the program when it is there, and written to it on close. Given a serial port name, it
 * also opens the UIM motors on that port, with a button that opens their settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using LorroviaTool;
using QuanoRo;
using UimMotorInterface;

namespace Example
{
    public class MainForm : Form
    {
        /// <summary>
        /// Holds the axes that the panel and both settings dialogs work on. The panel gets it
        /// through Mgr, and the dialogs fetch single motors from it by id.
        /// </summary>
        private JMotorMgr m_motorMgr = new JMotorMgr();
        private JIniFile m_ini;
        /// <summary>
        /// Stays null when no port name is given, and the close handler checks for that before
        /// disposing it.
        /// </summary>
        private UimMotorMgr m_uimMotorMgr = null;

        private MotorMovePanel motorMovePanel1;
        private Button buttonParam;
        private Button buttonUim;

        public MainForm(string strIniFile, string strPortName)
        {
            // Adds one motor for every integer id from X through A inclusive, passing the id as
            // both the first and the second constructor argument.
            for (int id = JMotor.MOTOR_ID_X; id <= JMotor.MOTOR_ID_A; id++)
            {
                m_motorMgr.AddMotor(new JMotor(id, id, JMotor.MOTOR_MPC08));
            }
            m_ini = new JIniFile(strIniFile);
            // When the file is missing or unreadable, ReadFile returns false and the motors keep
            // their constructor settings; the close handler still writes the file.
            if (m_ini.ReadFile())
            {
                m_motorMgr.LaodAllMotorParam(m_ini);
            }

            InitializeComponent();
            // Must follow InitializeComponent, which creates motorMovePanel1; before that call the
            // field is null.
            motorMovePanel1.Mgr = m_motorMgr;

            if (strPortName != null)
            {
                m_uimMotorMgr = new UimMotorMgr();
                // The UIM button appears only if Open succeeds. If it fails, the manager is still
                // kept and is disposed at close.
                if (m_uimMotorMgr.Open(strPortName))
                {
                    SerialPortPump.Start(m_uimMotorMgr);
                    buttonUim.Visible = true;
                }
            }
        }

        private void buttonParam_Click(object sender, EventArgs e)
        {
            FormMotorParamXYZA dlg = new FormMotorParamXYZA();
            dlg.MotorX = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_X);
            dlg.MotorY = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Y);
            dlg.MotorZ = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_Z);
            dlg.MotorA = m_motorMgr.GetMotorByID(JMotor.MOTOR_ID_A);
            dlg.ShowDialog();
        }

        private void buttonUim_Click(object sender, EventArgs e)
        {
            FormUimMotorParam dlg = new FormUimMotorParam();
            dlg.MotorMgr = m_uimMotorMgr;
            dlg.ShowDialog();
        }

        private void MainForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Saving fills the in-memory sections first, and WriteFile then replaces the file with
            // them.
            m_motorMgr.SaveAllMotorParam(m_ini);
            m_ini.WriteFile();
            if (m_uimMotorMgr != null)
            {
                m_uimMotorMgr.Dispose();
            }
        }

        private void InitializeComponent()
        {
            this.motorMovePanel1 = new QuanoRo.MotorMovePanel();
            this.buttonParam = new System.Windows.Forms.Button();
            this.buttonUim = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // motorMovePanel1
            // 
            this.motorMovePanel1.Location = new System.Drawing.Point(12, 12);
            this.motorMovePanel1.Name = "motorMovePanel1";
            this.motorMovePanel1.TabIndex = 0;
            // 
            // buttonParam
            // 
            this.buttonParam.Location = new System.Drawing.Point(12, 200);
            this.buttonParam.Name = "buttonParam";
            this.buttonParam.Size = new System.Drawing.Size(160, 31);
            this.buttonParam.TabIndex = 1;
            this.buttonParam.Text = "Axis settings";
            this.buttonParam.UseVisualStyleBackColor = true;
            this.buttonParam.Click += new System.EventHandler(this.buttonParam_Click);
            // 
            // buttonUim
            // 
            this.buttonUim.Location = new System.Drawing.Point(184, 200);
            this.buttonUim.Name = "buttonUim";
            this.buttonUim.Size = new System.Drawing.Size(160, 31);
            this.buttonUim.TabIndex = 2;
            this.buttonUim.Text = "UIM motors";
            this.buttonUim.UseVisualStyleBackColor = true;
            this.buttonUim.Visible = false;
            this.buttonUim.Click += new System.EventHandler(this.buttonUim_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(430, 245);
            this.Controls.Add(this.buttonUim);
            this.Controls.Add(this.buttonParam);
            this.Controls.Add(this.motorMovePanel1);
            this.Name = "MainForm";
            this.Text = "Probe station axes";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainForm_FormClosed);
            this.ResumeLayout(false);
        }

        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // The first command-line argument, if there is one, is the port name; with none, null
            // skips the UIM setup.
            string strPortName = args.Length > 0 ? args[0] : null;
            Application.Run(new MainForm(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "example.ini"), strPortName));
        }
    }
}
