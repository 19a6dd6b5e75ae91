/*
 * Wraps OpenFileDialog so that showing it leaves the process working directory as it was. It
 * records the current directory when constructed and sets it back after each ShowDialog, whatever
 * the result.
 */
using System;
using System.Windows.Forms;
using System.IO;


// ReSharper disable CheckNamespace
namespace DataLibrary.Util
// ReSharper restore CheckNamespace
{
	public class OpenFileDialogDs : IDisposable
	{
		// ReSharper disable InconsistentNaming
		private string m_sCurrentDir;

		/// <summary>
		/// Exposed through Info for dialog settings that this wrapper does not pass through.
		/// </summary>
		private OpenFileDialog m_Dialog;
		// ReSharper restore InconsistentNaming

		public OpenFileDialog Info
		{
			get { return m_Dialog; }
		}

		public string Title
		{
			get { return m_Dialog.Title; }
			set { m_Dialog.Title = value; }
		}

		public string Filter
		{
			get { return m_Dialog.Filter; }
			set { m_Dialog.Filter = value; }
		}

		public string FileName
		{
			get { return m_Dialog.FileName; }
			set { m_Dialog.FileName = value; }
		}

		public OpenFileDialogDs()
		{
			// Captured once, so ShowDialog restores the directory as it was at construction, not
			// as it was just before the dialog opened.
			m_sCurrentDir = Directory.GetCurrentDirectory();
			m_Dialog = new OpenFileDialog();
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Only the managed dialog is released; with disposing false nothing is done.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// ReSharper disable RedundantNameQualifier
				// ReSharper disable RedundantCast
				m_Dialog.Dispose();
				// ReSharper restore RedundantNameQualifier
				// ReSharper restore RedundantCast
			}
		}

		public DialogResult ShowDialog(IWin32Window form)
		{
			DialogResult res = m_Dialog.ShowDialog(form);
			Directory.SetCurrentDirectory(m_sCurrentDir);
			return res;
		}

		public DialogResult ShowDialog()
		{
			DialogResult res = m_Dialog.ShowDialog();
			Directory.SetCurrentDirectory(m_sCurrentDir);
			return res;
		}
	}
}
