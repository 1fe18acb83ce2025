/*
 * Shows a collection property as a read-only drop-down list in a property grid. The value itself
 * becomes the list's data source, so its items appear just as their list text. Nothing the user
 * does in the list changes the property.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	public class PropertyListEditor  : System.Drawing.Design.UITypeEditor
	{
		public PropertyListEditor()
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
					editor.DataSource = value;
					edSvc.DropDownControl(editor);
					editor.Dispose();

					// The same object is handed back, so the grid sees no change and the
					// collection stays as it was.
					return value;            
				}
			}
			return value;
		}
	}
}
