/*
 * Carries a message together with a current and a maximum count for progress reporting; the fields
 * are public and unchecked.
 */
namespace DataLibrary.Util
{
	public class ProgressReport
	{
		public string Text;

        public int Current;

        public int Maximum;

        public ProgressReport(string text, int current, int maximum)
        {
            this.Text = text;
            this.Current = current;
            this.Maximum = maximum;
        }
    }
}
