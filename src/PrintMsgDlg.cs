/*
 * A fixed-size page dialog with a message line, a page-number box and Print and Cancel buttons.
 * The box and buttons are public so that another class can attach the printing handlers, and
 * PageNo carries the chosen page, starting at -1 for all pages.
 */
namespace Renlera.AAMS.UI.Print
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// 描述： 打印页码对话框。页码框为空时打印全部页，否则打印指定页；打印事件由BaseMainReportPrinter挂接。
	/// </summary>
	public class PrintMsgDlg : Form
	{
		private Label labelMsg;
		private Label labelPageNo;
		/// <summary>
		/// 页码输入框
		/// </summary>
		public TextBox textBoxPageNo;
		/// <summary>
		/// 打印按钮
		/// </summary>
		public Button buttonPageNo;
		/// <summary>
		/// 取消按钮
		/// </summary>
		public Button buttonCancel;

		private int pageNo = -1;

		public PrintMsgDlg()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// 打印的页码：-1为全部页，否则为从0起的页号。
		/// </summary>
		public int PageNo
		{
			get{return pageNo;}
			set{pageNo=value;}
		}

		/// <summary>
		/// 显示提示信息，并立即刷新。
		/// </summary>
		/// <param name="msg">提示信息</param>
		public void SetMsg(string msg)
		{
			this.labelMsg.Text = msg;
			// Refresh repaints the label at once, so the message shows even while the caller is
			// still busy and the message loop has not yet run.
			this.labelMsg.Refresh();
		}

		private void InitializeComponent()
		{
			this.labelMsg = new Label();
			this.labelPageNo = new Label();
			this.textBoxPageNo = new TextBox();
			this.buttonPageNo = new Button();
			this.buttonCancel = new Button();
			this.SuspendLayout();
			// 
			// labelMsg
			// 
			this.labelMsg.Location = new Point(16, 16);
			this.labelMsg.Name = "labelMsg";
			this.labelMsg.Size = new Size(288, 24);
			this.labelMsg.Text = "页码为空时打印全部页";
			// 
			// labelPageNo
			// 
			this.labelPageNo.Location = new Point(16, 52);
			this.labelPageNo.Name = "labelPageNo";
			this.labelPageNo.Size = new Size(48, 20);
			this.labelPageNo.Text = "页码：";
			// 
			// textBoxPageNo
			// 
			this.textBoxPageNo.Location = new Point(72, 48);
			this.textBoxPageNo.Name = "textBoxPageNo";
			this.textBoxPageNo.Size = new Size(64, 21);
			this.textBoxPageNo.TabIndex = 0;
			// 
			// buttonPageNo
			// 
			this.buttonPageNo.Location = new Point(152, 46);
			this.buttonPageNo.Name = "buttonPageNo";
			this.buttonPageNo.Size = new Size(72, 24);
			this.buttonPageNo.TabIndex = 1;
			this.buttonPageNo.Text = "打印";
			// 
			// buttonCancel
			// 
			this.buttonCancel.Location = new Point(232, 46);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new Size(72, 24);
			this.buttonCancel.TabIndex = 2;
			this.buttonCancel.Text = "取消";
			// 
			// PrintMsgDlg
			// 
			this.ClientSize = new Size(320, 88);
			this.Controls.Add(this.labelMsg);
			this.Controls.Add(this.labelPageNo);
			this.Controls.Add(this.textBoxPageNo);
			this.Controls.Add(this.buttonPageNo);
			this.Controls.Add(this.buttonCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "PrintMsgDlg";
			this.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "打印";
			this.ResumeLayout(false);
		}
	}
}
