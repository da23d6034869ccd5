using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxtaBex.Progress
{
	/// <summary>
	/// What a worker thread reports its progress to. Every member may be called from the worker;
	/// the window marshals to its own thread.
	/// </summary>
	public interface IProgressCallback
	{
		void Begin();
		void Begin(int minimum, int maximum);
		void SetRange(int minimum, int maximum);
		void SetText(string text);
		void Increment(int val);
		bool IsAborting { get; }
		void End();
		void EnableButton();
		void DisableButton();
		void SetTitleInvoker(string title);
		void SetGroupBoxInvoker(string text);
	}

	/// <summary>
	/// The modal progress window shown while a worker saves, builds or converts. Cancel asks the
	/// worker to stop; End closes the window and may be called more than once.
	/// </summary>
	public class ProgressWindow : Form, IProgressCallback
	{
		private GroupBox groupBox;
		private Label label;
		private ProgressBar progressBar;
		private Button buttonCancel;
		private volatile bool aborting = false;
		private volatile bool ended = false;

		public ProgressWindow()
		{
			this.label = new Label();
			this.label.SetBounds(12, 24, 376, 34);
			this.progressBar = new ProgressBar();
			this.progressBar.SetBounds(12, 62, 376, 20);
			this.groupBox = new GroupBox();
			this.groupBox.SetBounds(8, 8, 400, 96);
			this.groupBox.Controls.AddRange(new Control[] { this.label, this.progressBar });
			this.buttonCancel = new Button();
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.SetBounds(330, 112, 78, 26);
			this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
			this.Controls.AddRange(new Control[] { this.groupBox, this.buttonCancel });
			this.ClientSize = new Size(416, 146);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.Text = "Please wait";
		}

		/// <summary>
		/// Runs action on the window's thread once the window has a handle; calls from a worker
		/// before that, or after the window has gone, change nothing.
		/// </summary>
		private void OnWindow(MethodInvoker action)
		{
			if (!IsHandleCreated || IsDisposed)
			{
				if (!InvokeRequired)
					action();
				return;
			}
			try
			{
				if (InvokeRequired)
					Invoke(action);
				else
					action();
			}
			catch (ObjectDisposedException)
			{
			}
			catch (InvalidOperationException)
			{
			}
		}

		public void Begin()
		{
			Begin(0, 100);
		}

		public void Begin(int minimum, int maximum)
		{
			SetRange(minimum, maximum);
		}

		public void SetRange(int minimum, int maximum)
		{
			OnWindow(delegate
			{
				progressBar.Minimum = minimum;
				progressBar.Maximum = Math.Max(minimum, maximum);
				progressBar.Value = minimum;
			});
		}

		public void SetText(string text)
		{
			OnWindow(delegate { label.Text = text; });
		}

		public void Increment(int val)
		{
			OnWindow(delegate { progressBar.Value = Math.Min(progressBar.Maximum, progressBar.Value + val); });
		}

		public bool IsAborting
		{
			get { return aborting; }
		}

		public void End()
		{
			if (ended)
				return;
			ended = true;
			OnWindow(delegate { Close(); });
		}

		/// <summary>
		/// True once End has run.
		/// </summary>
		public bool IsEnded
		{
			get { return ended; }
		}

		public void EnableButton()
		{
			OnWindow(delegate { buttonCancel.Enabled = true; });
		}

		public void DisableButton()
		{
			OnWindow(delegate { buttonCancel.Enabled = false; });
		}

		public void SetTitleInvoker(string title)
		{
			OnWindow(delegate { Text = title; });
		}

		public void SetGroupBoxInvoker(string text)
		{
			OnWindow(delegate { groupBox.Text = text; });
		}

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			aborting = true;
			label.Text = "Cancelling...";
		}

		/// <summary>
		/// Starts work on a new thread with this window as its state and shows the window modally
		/// over owner until the work calls End; the calling thread keeps pumping messages.
		/// </summary>
		public void RunModal(IWin32Window owner, System.Threading.ParameterizedThreadStart work, bool sta)
		{
			System.Threading.Thread thread = new System.Threading.Thread(work);
			thread.IsBackground = true;
			if (sta)
				thread.SetApartmentState(System.Threading.ApartmentState.STA);
			this.Shown += delegate { thread.Start(this); };
			ShowDialog(owner);
		}
	}
}
