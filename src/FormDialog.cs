/*
 * Shows a modal WinForms box with a multiline text area and four answer buttons, and reports which
 * button closed it. Constructors build the controls, and one of them writes a file name plus a
 * localized label into the text area; AddProcessString can append more text. ShowMyDialog blocks
 * until a click handler stores its answer in mDialogResult and closes the form, then returns that
 * answer as an int. The controls must exist before any text is appended, so InitializeComponent
 * runs first in each constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DVDVideoSoft.Resources;

// ReSharper disable once CheckNamespace
namespace FreeDiscBurner
{
    /// <summary>
    /// Диалог задающий один вопрос - четыре ответа: Yes/No/YesToAll/NoToAll
    /// </summary>
    public class FormDialog : Form
    {
        #region data

        /// <summary>
        /// перечисление ответов Yes/No/YesToAll/NoToAll
        /// </summary>
        public enum MyDialogResults
        {Yes, YesToAll, No, NoToAll}

        /// <summary>
        /// Starts as No, so closing the dialog without a button reports No.
        /// </summary>
        MyDialogResults mDialogResult = MyDialogResults.No;

        #endregion

        #region methods

        /// <summary>
        /// конструктор формы
        /// </summary>
        public FormDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// конструктор формы с заиисью строки с именем файла в окно 
        /// </summary>
        /// <param name="filename">имя файла</param>
        public FormDialog(string filename)
        {
            // Must come first: textBoxLog is created here and is used by AddProcessString below.
            InitializeComponent();

            // No separator is inserted, so the label text follows the file name directly, e.g.
            // "disc.iso" followed at once by the label.
            String str = String.Concat(filename, LocalizatorAccessor.Get(SharedControlsLocalization.LabelError));

            AddProcessString(str);
        }

        #region methods.AddProcessString

        /// <summary>
        /// тестовый вывод строки с учетом цвета
        /// </summary>
        /// <param name="str">строка</param>
        /// <param name="color">цвет</param>
        public void AddProcessString(String str, Color color)
        {
            // ForeColor applies to the whole text box, so this recolors every line already shown,
            // not just the appended string.
            textBoxLog.ForeColor = color;

            textBoxLog.AppendText(str);

            // Processes pending window messages so the new text is painted before the method
            // returns.
            Application.DoEvents();
        }

        /// <summary>
        /// тестовый вывод строки
        /// </summary>
        /// <param name="str">строка</param>
        public void AddProcessString(String str)
        {
            // Resets the color for the whole box, undoing any color set by the other overload.
            textBoxLog.ForeColor = SystemColors.WindowText;

            textBoxLog.AppendText(str);

            Application.DoEvents();
        }

        #endregion

        /// <summary>
        /// модальная функция
        /// </summary>
        /// <returns>результат MyDialogResults ответ на задаваемый вопрос</returns>
        public int ShowMyDialog()
        {
            // Returns only after one of the click handlers calls Close, or the form is closed some
            // other way.
            ShowDialog();

            // The int follows the enum declaration order: Yes=0, YesToAll=1, No=2, NoToAll=3.
            return (int)mDialogResult;
        }

        #region methods.Click

        /// <summary>
        /// __Click - при нажатии на кнопку YES устанавливает признак ответа как Yes и закрывает окно
        /// </summary>
        private void ButtonYes_Click(object sender, EventArgs e)
        {
            mDialogResult = MyDialogResults.Yes;
            // Closing ends the modal loop in ShowMyDialog after the result has been stored.
            Close();
        }

        /// <summary>
        /// при нажатии на кнопку NO устанавливает признак ответа как No и закрывает окно
        /// </summary>
        private void ButtonNo_Click(object sender, EventArgs e)
        {
            mDialogResult = MyDialogResults.No;
            // The stored result is read by ShowMyDialog once the modal loop ends.
            Close();
        }

        /// <summary>
        /// при нажатии на кнопку NoToAll устанавливает признак ответа как NoToAll и закрывает окно
        /// </summary>
        private void ButtonNoToAll_Click(object sender, EventArgs e)
        {
            mDialogResult = MyDialogResults.NoToAll;
            Close();
        }

        /// <summary>
        /// при нажатии на кнопку YesToAll устанавливает признак ответа как YesToAll и закрывает окно
        /// </summary>
        private void ButtonYesToAll_Click(object sender, EventArgs e)
        {
            mDialogResult = MyDialogResults.YesToAll;
            Close();
        }

        #endregion

        /// <summary>
        /// высвобождение ресурсов
        /// </summary>
        /// <param name="disposing">тр/фл освобождать ресурсы или нет</param>
        protected override void Dispose(bool disposing)
        {
            // _components is checked for null before use, since it may not have been set.
            if (disposing && (_components != null))
            {
                _components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// инциализация формы
        /// </summary>
        void InitializeComponent()
        {
            this.separatorPanel = new System.Windows.Forms.Panel();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.ButtonYesToAll = new System.Windows.Forms.Button();
            this.ButtonNoToAll = new System.Windows.Forms.Button();
            this.ButtonYes = new System.Windows.Forms.Button();
            this.ButtonNo = new System.Windows.Forms.Button();
            this.textBoxLog = new System.Windows.Forms.TextBox();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // separatorPanel
            // 
            this.separatorPanel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.separatorPanel.Location = new System.Drawing.Point(0, 85);
            this.separatorPanel.Name = "separatorPanel";
            this.separatorPanel.Size = new System.Drawing.Size(406, 1);
            this.separatorPanel.TabIndex = 0;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.ButtonYesToAll);
            this.buttonPanel.Controls.Add(this.ButtonNoToAll);
            this.buttonPanel.Controls.Add(this.ButtonYes);
            this.buttonPanel.Controls.Add(this.ButtonNo);
            this.buttonPanel.Location = new System.Drawing.Point(0, 86);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(406, 40);
            this.buttonPanel.TabIndex = 1;
            // 
            // ButtonYesToAll
            // 
            this.ButtonYesToAll.Location = new System.Drawing.Point(296, 12);
            this.ButtonYesToAll.Name = "ButtonYesToAll";
            this.ButtonYesToAll.Size = new System.Drawing.Size(101, 24);
            this.ButtonYesToAll.TabIndex = 4;
            this.ButtonYesToAll.Text = "";
            this.ButtonYesToAll.UseVisualStyleBackColor = true;
            this.ButtonYesToAll.Click += new System.EventHandler(this.ButtonYesToAll_Click);
            // 
            // ButtonNoToAll
            // 
            this.ButtonNoToAll.Location = new System.Drawing.Point(189, 12);
            this.ButtonNoToAll.Name = "ButtonNoToAll";
            this.ButtonNoToAll.Size = new System.Drawing.Size(101, 24);
            this.ButtonNoToAll.TabIndex = 3;
            this.ButtonNoToAll.Text = "";
            this.ButtonNoToAll.UseVisualStyleBackColor = true;
            this.ButtonNoToAll.Click += new System.EventHandler(this.ButtonNoToAll_Click);
            // 
            // ButtonYes
            // 
            this.ButtonYes.Location = new System.Drawing.Point(19, 12);
            this.ButtonYes.Name = "ButtonYes";
            this.ButtonYes.Size = new System.Drawing.Size(69, 24);
            this.ButtonYes.TabIndex = 2;
            this.ButtonYes.Text = "";
            this.ButtonYes.UseVisualStyleBackColor = true;
            this.ButtonYes.Click += new System.EventHandler(this.ButtonYes_Click);
            // 
            // ButtonNo
            // 
            this.ButtonNo.Location = new System.Drawing.Point(104, 12);
            this.ButtonNo.Name = "ButtonNo";
            this.ButtonNo.Size = new System.Drawing.Size(69, 24);
            this.ButtonNo.TabIndex = 1;
            this.ButtonNo.Text = "";
            this.ButtonNo.UseVisualStyleBackColor = true;
            this.ButtonNo.Click += new System.EventHandler(this.ButtonNo_Click);
            // 
            // textBoxLog
            // 
            this.textBoxLog.Location = new System.Drawing.Point(0, 0);
            this.textBoxLog.Multiline = true;
            this.textBoxLog.Name = "textBoxLog";
            this.textBoxLog.Size = new System.Drawing.Size(406, 84);
            this.textBoxLog.TabIndex = 2;
            // 
            // FormDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 126);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxLog);
            this.Controls.Add(this.buttonPanel);
            this.Controls.Add(this.separatorPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDialog";
            this.Text = "";
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region methods.InitializeComponent

        /// <summary>
        /// Button and text box fields are assigned in InitializeComponent, which both constructors
        /// run first.
        /// </summary>
        private System.ComponentModel.IContainer _components;
        private System.Windows.Forms.Panel separatorPanel;
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button ButtonYesToAll;
        private System.Windows.Forms.Button ButtonNoToAll;
        private System.Windows.Forms.Button ButtonYes;
        private System.Windows.Forms.Button ButtonNo;
        private System.Windows.Forms.TextBox textBoxLog;

        #endregion
    }
}
