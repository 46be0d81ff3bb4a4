/*
 * A trace window that collects log messages in a numbered list and shows the selected message's
 * full text below it. AddMsg may be called from any thread: it marshals to the UI thread through
 * the _log delegate, and addMsg appends the row. While tracing is on, the newest row is selected
 * and scrolled into view.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace BelvaLor.Forms
{
	public class TraceForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView listView1;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.CheckBox uiOnTop;
		private System.Windows.Forms.Button uiReset;
		private System.Windows.Forms.RichTextBox uxDetail;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button uxTrace;

		private System.ComponentModel.Container components=null;
		/// <summary>
		/// Bound to addMsg in the constructor so AddMsg can pass it to Invoke.
		/// </summary>
		private LogDelegate _log;

    /// <summary>
    /// Toggled by uxTrace; when false, rows are still added but the selection no longer follows the
    /// newest row.
    /// </summary>
    private bool _doTrace=true;
    private object _lockObject=new object();

		public TraceForm()
		{
			InitializeComponent();
			_log= new LogDelegate(addMsg);
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TraceForm));
			this.listView1 = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.uiOnTop = new System.Windows.Forms.CheckBox();
			this.uiReset = new System.Windows.Forms.Button();
			this.uxDetail = new System.Windows.Forms.RichTextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.uxTrace = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView1
			// 
			this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listView1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																									this.columnHeader1,
																									this.columnHeader2});
			this.listView1.Font = new System.Drawing.Font("Lucida Console", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.listView1.FullRowSelect = true;
			this.listView1.Location = new System.Drawing.Point(8, 3);
			this.listView1.Name = "listView1";
			this.listView1.Size = new System.Drawing.Size(446, 399);
			this.listView1.TabIndex = 0;
			this.listView1.UseCompatibleStateImageBehavior = false;
			this.listView1.View = System.Windows.Forms.View.Details;
			this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
			this.listView1.Resize += new System.EventHandler(this.listView1_Resize);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Pos";
			this.columnHeader1.Width = 54;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Msg";
			this.columnHeader2.Width = 381;
			// 
			// uiOnTop
			// 
			this.uiOnTop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.uiOnTop.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiOnTop.Location = new System.Drawing.Point(8, 654);
			this.uiOnTop.Name = "uiOnTop";
			this.uiOnTop.Size = new System.Drawing.Size(80, 24);
			this.uiOnTop.TabIndex = 1;
			this.uiOnTop.Text = "on top";
			this.uiOnTop.CheckedChanged += new System.EventHandler(this.uiOnTop_CheckedChanged);
			// 
			// uiReset
			// 
			this.uiReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uiReset.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.uiReset.Location = new System.Drawing.Point(379, 654);
			this.uiReset.Name = "uiReset";
			this.uiReset.Size = new System.Drawing.Size(75, 23);
			this.uiReset.TabIndex = 2;
			this.uiReset.Text = "Clear";
			this.uiReset.Click += new System.EventHandler(this.uiReset_Click);
			// 
			// uxDetail
			// 
			this.uxDetail.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.uxDetail.BackColor = System.Drawing.Color.White;
			this.uxDetail.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.uxDetail.Font = new System.Drawing.Font("Lucida Console", 8.25F);
			this.uxDetail.Location = new System.Drawing.Point(8, 408);
			this.uxDetail.Name = "uxDetail";
			this.uxDetail.ShowSelectionMargin = true;
			this.uxDetail.Size = new System.Drawing.Size(446, 226);
			this.uxDetail.TabIndex = 3;
			this.uxDetail.Text = "";
			// 
			// panel1
			// 
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.BackColor = System.Drawing.Color.White;
			this.panel1.Controls.Add(this.listView1);
			this.panel1.Controls.Add(this.uxDetail);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(464, 637);
			this.panel1.TabIndex = 4;
			// 
			// uxTrace
			// 
			this.uxTrace.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.uxTrace.Location = new System.Drawing.Point(298, 654);
			this.uxTrace.Name = "uxTrace";
			this.uxTrace.Size = new System.Drawing.Size(75, 23);
			this.uxTrace.TabIndex = 5;
			this.uxTrace.Text = "Trace ON";
			this.uxTrace.UseVisualStyleBackColor = true;
			this.uxTrace.Click += new System.EventHandler(this.uxTrace_Click);
			// 
			// TraceForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 689);
			this.Controls.Add(this.uxTrace);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.uiReset);
			this.Controls.Add(this.uiOnTop);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(50, 50);
			this.Name = "TraceForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			this.Text = "TraceForm";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region public

		public void AddMsg(string msg)
		{
			
			// Invoke is synchronous, so a background caller waits until the row is added.
			if(InvokeRequired)
				Invoke(_log,new object[] {msg});
			else
				addMsg(msg);
			Application.DoEvents();
		}
		#endregion

		#region private
		private void addMsg(string msg)
		{
      lock(_lockObject)
      {        
        listView1.BeginUpdate();
        ListViewItem item;
			
        // The position is the count before adding, so the first row is numbered 0.
        string now=listView1.Items.Count.ToString();
        item = new ListViewItem(now);
        item.SubItems.Add(msg);
        // Even positions are white and odd ones light blue, giving alternating row colours.
        item.BackColor= (listView1.Items.Count%2==0?Color.White:Color.FromArgb(237,243,254));
        listView1.Items.Add(item);
			
        if(_doTrace)
        {
          listView1.SelectedIndices.Clear();
          listView1.FocusedItem =listView1.Items[listView1.Items.Count-1];
		
          if(listView1.FocusedItem!=null)
          {
            listView1.FocusedItem.Selected =true;
            // BeginInvoke runs EnsureVisible later, after EndUpdate has finished, so the scroll
            // happens once the list is painted again.
            listView1.BeginInvoke(new MethodInvoker(delegate{listView1.FocusedItem.EnsureVisible();}));
          } 
        }        
        listView1.EndUpdate ();
      }

		}
		private void uiOnTop_CheckedChanged(object sender, System.EventArgs e)
		{
			TopMost=uiOnTop.Checked;
		}

		private void listView1_Resize(object sender, System.EventArgs e)
		{
			// Keeps the message column 70 pixels narrower than the form.
			listView1.Columns[1].Width = this.Width-70;
		}

		private void uiReset_Click(object sender, System.EventArgs e)
		{
			listView1.Items.Clear();
			uxDetail.Text="";

		}

		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(listView1.SelectedItems.Count==0)
				return;

			ListViewItem item = listView1.SelectedItems[0];

			string tmp= item.SubItems[1].Text;

			uxDetail.Text =tmp;
			// Messages starting with DEBUG, in any case, also tint their row permanently,
			// replacing the alternating colour.
			if(tmp.ToUpper().StartsWith("DEBUG"))
			{
				uxDetail.BackColor=Color.LemonChiffon;
				item.BackColor=Color.LemonChiffon;
			}
			else
				uxDetail.BackColor=Color.White;
		 
		}
		delegate void LogDelegate(string msg);
    #endregion

    private void uxTrace_Click(object sender, System.EventArgs e)
    {
      _doTrace=!_doTrace;
      uxTrace.Text=_doTrace?"Trace ON":"Trace OFF";
    }
	}
}
