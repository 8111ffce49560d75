/*
 * Wraps the Windows Forms message box. The two-argument Show takes the title first and passes it
 * to Forms as the caption.
 */
using System.Windows;
using System.Windows.Forms;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
public class MessageBox
{
    public static void Show(string title, string message)
	{
		System.Windows.Forms.MessageBox.Show(message, title);
	}
	public static void Show(string message)
	{
		System.Windows.Forms.MessageBox.Show(message);
	}
}
