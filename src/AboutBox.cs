/*
 * Builds a small fixed-size About dialog entirely in code: a centred label filled from the
 * application's product name, version and company, and an OK button docked beneath it. It is meant
 * to be shown modally, centred on its owner.
 */
using System;
using System.Windows.Forms;

namespace FileSort
{
/// <summary>
/// Shows the program's name, version and company, with an OK button that closes it.
/// </summary>
public class AboutBox : System.Windows.Forms.Form
{
    public AboutBox()
    {
        Label labelAbout = new Label();
        labelAbout.Dock = DockStyle.Fill;
        labelAbout.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        labelAbout.Text = Application.ProductName + Environment.NewLine + "Version " + Application.ProductVersion + Environment.NewLine + Application.CompanyName;

        Button btnOK = new Button();
        btnOK.Dock = DockStyle.Bottom;
        btnOK.Text = "OK";
        // Setting DialogResult makes a click close the modal dialog with OK, and AcceptButton
        // below lets Enter do the same.
        btnOK.DialogResult = DialogResult.OK;

        this.Controls.Add(labelAbout);
        this.Controls.Add(btnOK);
        this.AcceptButton = btnOK;
        this.ClientSize = new System.Drawing.Size(260, 120);
        this.FormBorderStyle = FormBorderStyle.FixedDialog;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterParent;
        this.Text = "About " + Application.ProductName;
    }
}
}
