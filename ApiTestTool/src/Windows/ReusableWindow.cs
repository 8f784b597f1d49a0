using System.ComponentModel;
using System.Windows;

namespace ApiTestTool.Windows;

/// <summary>
/// A child window that is created once and reused: closing it only hides it, until Terminate
/// closes it for good.
/// </summary>
public class ReusableWindow : Window
{
	private bool terminated;

	/// <summary>
	/// Refreshes the window's content, then shows it modally.
	/// </summary>
	public void ShowBetterDialog()
	{
		OnShowing();
		ShowDialog();
	}

	public void Terminate()
	{
		terminated = true;
		Close();
	}

	protected virtual void OnShowing()
	{
	}

	/// <summary>
	/// Runs when the user closes the window; false keeps it open.
	/// </summary>
	protected virtual bool OnHiding()
	{
		return true;
	}

	protected override void OnClosing(CancelEventArgs e)
	{
		base.OnClosing(e);
		if (terminated)
			return;

		e.Cancel = true;
		if (OnHiding())
			Hide();
	}
}
