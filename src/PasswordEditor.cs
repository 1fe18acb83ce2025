/*
 * Replaces a password property in a property grid through two modal masked input boxes, one after
 * the other. A trimmed password comes back only when both entries are identical and not blank. On
 * a mismatch, a blank entry or a cancel at either step, it returns the property's current value,
 * read again through the property descriptor, so the grid keeps what it had.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using IxveMex.syvoVex.Common;

namespace IxveMex.syvoVex.Editors_v4
{
	public class PasswordEditor : System.Drawing.Design.UITypeEditor
	{
		private string _className;

		public PasswordEditor()
		{
			_className = typeof(PasswordEditor).Name;
		}

		private IWindowsFormsEditorService edSvc = null;
		private wizInputBox editor = null;

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{
			return System.Drawing.Design.UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if ((context != null) && (context.Instance != null) && (provider != null)) 
			{
				edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if (edSvc != null) 
				{
					editor = new wizInputBox(Messages.GetString(_className,"EnterPassword"),Messages.GetString(_className,"Password"),"");
					editor.Password = true;
                   
					// Anything except Cancel counts as acceptance, so the second box only opens
					// after the first is confirmed.
					if (edSvc.ShowDialog(editor) != DialogResult.Cancel)
					{
						string newVal = editor.InputValue;
						// Each input box is disposed once its answer is read.
						editor.Dispose();
						editor = new wizInputBox(Messages.GetString(_className,"EnterPasswordAgain"),Messages.GetString(_className,"Password"),"");
						editor.Password = true;
                   
						if (edSvc.ShowDialog(editor) != DialogResult.Cancel)
						{
							string newVal2 = editor.InputValue;
							editor.Dispose();
                            
							// The entries are compared before trimming, so "abc " and "abc" count
							// as different. "abc " typed twice passes, and "abc" is what gets
							// returned.
							if (newVal == newVal2)
							{
								if (newVal.Trim().Length > 0)
                                    return newVal.Trim();
								else
								{
									MessageBox.Show(Messages.GetString(_className,"ErrorZeroLength"), Messages.GetString(_className,"PasswordError"));
									// Returning the current value as a string leaves the property
									// unchanged after the error message.
									return context.PropertyDescriptor.GetValue(context.Instance).ToString();
								}
							}
							else
							{
								MessageBox.Show(Messages.GetString(_className,"ErrorNotTheSame"), Messages.GetString(_className,"PasswordError"));
								return context.PropertyDescriptor.GetValue(context.Instance).ToString();
							}
						}
						else
						{
							editor.Dispose();
							// A cancel at the second prompt drops the first entry as well.
							return context.PropertyDescriptor.GetValue(context.Instance).ToString();
						}
					}
					else
					{
						editor.Dispose();
						return context.PropertyDescriptor.GetValue(context.Instance).ToString();						
					}

				}
			}
			// Without a context, instance, provider or editor service, the value passes through
			// untouched.
			return value;		
		}
	}
}
