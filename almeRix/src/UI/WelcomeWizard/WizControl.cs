using System.Windows.Forms;

namespace almeRix.UI.WelcomeWizard
{
	/// <summary>
	/// Base for the welcome wizard's steps: loads in Initialize, writes back in Apply and tracks
	/// whether the step may be finished.
	/// </summary>
	internal class WizControl : UserControl
	{
		private bool isInitializing = true;
		private bool isValid;

		internal virtual void Initialize()
		{
		}

		internal virtual bool Apply()
		{
			return true;
		}

		internal bool IsInitializing
		{
			get { return isInitializing; }
			set { isInitializing = value; }
		}

		internal bool IsValid
		{
			get { return isValid; }
			set { isValid = value; }
		}

		/// <summary>
		/// Marks the step valid after an edit; edits made while initializing don't count.
		/// </summary>
		internal void OnValid()
		{
			if (!isInitializing)
			{
				isValid = true;
			}
		}
	}
}
