/*
 * Supplies a drop-down list for choosing a user's default group in a property grid. The list shows
 * the UserGroups of the CUserSecurityPrefs being edited, and a double-click closes the drop-down.
 * The text chosen then goes back to the grid, which hands it to the DefaultGroup setter.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace IxveMex.syvoVex.Editors_v4
{
	public class DefaultGroupEditor : UITypeEditor
	{
		public DefaultGroupEditor()
		{
		}

		private IWindowsFormsEditorService edSvc = null;
		private ListBox editor = null;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ((context != null) && (context.Instance != null) && (provider != null)) 
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null) 
				{
					editor = new ListBox();
					// The cast ties this editor to CUserSecurityPrefs, and any other instance type
					// throws here.
					editor.DataSource = ((CUserSecurityPrefs)(context.Instance)).UserGroups;
					editor.DoubleClick += new EventHandler(editor_DoubleClick);
					// Setting Text selects the entry whose text equals the current value, if there
					// is one.
					editor.Text = (value == null) ? "" : value.ToString();
					// DropDownControl blocks until CloseDropDown runs or the user dismisses the
					// drop-down.
					edSvc.DropDownControl(editor);
					// The list's text is returned, i.e. the selected group's display string, which
					// the DefaultGroup setter matches against FormattedDisplay. The list is
					// disposed once read.
					string text = editor.Text;
					editor.Dispose();
					return text;
				}
			}
			return value;
		}

		private void editor_DoubleClick(object sender, EventArgs e)
		{
			edSvc.CloseDropDown();
		}
	}
}
