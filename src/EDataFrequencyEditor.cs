using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace IxveMex.syvoVex.Editors_v4
{
	/// <summary>
	/// Drop-down picker over EnterpriseData.DataFrequencyValues.
	/// </summary>
	public class EDataFrequencyEditor :	UITypeEditor
	{
		/// <summary>
		/// Kept in a field so the double-click handler can close the drop-down.
		/// </summary>
		private IWindowsFormsEditorService edSvc = null;
		private ListBox editor = null; 

		public EDataFrequencyEditor()
		{
		}

		// Indicate that this editor will use a drop-down UI
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}
        
		// Display a drop-down list and allow user to pick a value
		// If nothing is selected, the current value is returned
		public override object EditValue(ITypeDescriptorContext context,
			IServiceProvider provider, object value)
		{
			// If we don't have all we need, just return the current value
			if ((context == null) ||
				(context.Instance == null) ||
				(provider == null))
			{
				return value;
			}

			// Retrieve an IWindowsFormsEditorService so we can display a drop-down
			edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
			if (edSvc == null)
			{
				return value;
			}

			// A new ListBox is built on every edit, so no earlier selection carries over.
			editor = new ListBox();

			// Hook up the event handler that closes the UI when it finishes
			editor.DoubleClick += new
				EventHandler(editor_DoubleClick);

			for(int i=0; i < EnterpriseData.DataFrequencyValues.Length; i++)
			{
				editor.Items.Add(EnterpriseData.DataFrequencyValues[i]);
				// Pre-selects the entry equal to the current value; CFrequencyData compares by its
				// seconds. If none matches, nothing is selected.
				if (object.Equals(editor.Items[i], value))
				{
					editor.SelectedIndex = i;
				}
			}

			// Display the Windows Form-based UI
			edSvc.DropDownControl(editor);

			// Return the selected item in the editor
			if (editor.SelectedIndex >= 0)
			{
				return editor.SelectedItem;
			}
			else
			{
				return value;
			}
		}

		private void editor_DoubleClick(object sender, EventArgs e)
		{
				edSvc.CloseDropDown();
		}
	}
}
