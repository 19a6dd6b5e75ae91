/*
 * Wraps SaveFileDialog so that showing it leaves the process working directory as it was. It
 * records the current directory when constructed and sets it back after each ShowDialog, whatever
 * the result.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace DataLibrary.Util
{
	public class SaveFileDialogDs : IDisposable
	{
		// ReSharper disable InconsistentNaming
		private string m_sCurrentDir;

		private SaveFileDialog m_Dialog;
		// ReSharper restore InconsistentNaming

		public SaveFileDialog Info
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

		public SaveFileDialogDs()
		{
			// Captured once, so later ShowDialog calls restore this directory even if the working
			// directory changed in between.
			m_sCurrentDir = Directory.GetCurrentDirectory();
			m_Dialog = new SaveFileDialog();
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
