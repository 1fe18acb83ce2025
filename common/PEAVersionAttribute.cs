/*
 * Marks a class, method or property with the one editor generation it targets; the constructor
 * stores the value and editorVersion returns it, with no setter to change it later.
 */
using System;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// The editor generation a form is written for.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = true )]
	public class PEAVersionAttribute : Attribute
	{
		private Constants.AppEditors _editorVersion;

		public PEAVersionAttribute( Constants.AppEditors editorVersion )
		{
			_editorVersion = editorVersion;
		}

		public Constants.AppEditors editorVersion
		{
			get { return _editorVersion; }
		}
	}
}
