/*
 * Lets a PropertyGrid show localized property names and descriptions for any subclass. The grid
 * calls the ICustomTypeDescriptor members; most of them forward to TypeDescriptor. GetProperties
 * is the exception: it wraps each ordinary descriptor in a GlobalizedPropertyDescriptor that keeps
 * the resource table and key, and that asks Messages for the text each time DisplayName or
 * Description is read. Reads, writes and resets of values pass straight through to the wrapped
 * descriptor.
 */
using System;
using System.ComponentModel;

namespace IxveMex.syvoVex.Common
{
	/// <summary>
	/// Base of objects shown in a PropertyGrid whose property names and descriptions come from
	/// the resource table named by the class's [GlobalizedObject] attribute. For a property P
	/// (or the Name of its [GlobalizedProperty]) the keys are PName and PDescription; a missing
	/// key keeps the property's own text.
	/// </summary>
	public class GlobalizedObject : ICustomTypeDescriptor
	{
		private PropertyDescriptorCollection _globalizedProps = null;

		public GlobalizedObject()
		{
		}

		#region ICustomTypeDescriptor

		/// <summary>
		/// Each forward passes true (noCustomTypeDesc) so TypeDescriptor reads the class metadata
		/// directly instead of calling back into this ICustomTypeDescriptor, which would recurse.
		/// </summary>
		public AttributeCollection GetAttributes()
		{
			return TypeDescriptor.GetAttributes( this, true );
		}

		public string GetClassName()
		{
			return TypeDescriptor.GetClassName( this, true );
		}

		public string GetComponentName()
		{
			return TypeDescriptor.GetComponentName( this, true );
		}

		public TypeConverter GetConverter()
		{
			return TypeDescriptor.GetConverter( this, true );
		}

		public EventDescriptor GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent( this, true );
		}

		public PropertyDescriptor GetDefaultProperty()
		{
			return TypeDescriptor.GetDefaultProperty( this, true );
		}

		public object GetEditor( Type editorBaseType )
		{
			return TypeDescriptor.GetEditor( this, editorBaseType, true );
		}

		public EventDescriptorCollection GetEvents( Attribute[] attributes )
		{
			return TypeDescriptor.GetEvents( this, attributes, true );
		}

		public EventDescriptorCollection GetEvents()
		{
			return TypeDescriptor.GetEvents( this, true );
		}

		public PropertyDescriptorCollection GetProperties( Attribute[] attributes )
		{
			// A null or empty filter means no filtering, so the cached full set can be reused.
			if( attributes == null || attributes.Length == 0 )
			{
				return GetProperties();
			}
			// Filtered sets are rebuilt on every call because they depend on the attributes passed
			// in.
			return Globalize( TypeDescriptor.GetProperties( this, attributes, true ) );
		}

		public PropertyDescriptorCollection GetProperties()
		{
			// Built on the first request and then kept for the life of the instance; the texts
			// themselves are still looked up on each access.
			if( _globalizedProps == null )
			{
				_globalizedProps = Globalize( TypeDescriptor.GetProperties( this, true ) );
			}
			return _globalizedProps;
		}

		/// <summary>
		/// The descriptors act on this object itself, so the grid gets and sets values here.
		/// </summary>
		public object GetPropertyOwner( PropertyDescriptor pd )
		{
			return this;
		}

		#endregion

		private PropertyDescriptorCollection Globalize( PropertyDescriptorCollection baseProps )
		{
			string table = "";
			// Passing true also finds the attribute on a base class, so subclasses share their
			// parent's table unless they declare their own.
			object[] goa = GetType().GetCustomAttributes( typeof( GlobalizedObjectAttribute ), true );
			if( goa.Length > 0 )
			{
				table = ( (GlobalizedObjectAttribute)goa[ 0 ] ).Table;
			}

			PropertyDescriptorCollection props = new PropertyDescriptorCollection( null );
			foreach( PropertyDescriptor pd in baseProps )
			{
				props.Add( new GlobalizedPropertyDescriptor( pd, table ) );
			}
			return props;
		}

		/// <summary>
		/// A property whose display name and description are read from a resource table.
		/// </summary>
		private class GlobalizedPropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor _basePD;
			private string _table;
			private string _key;

			/// <summary>
			/// The base constructor copies the wrapped property's name and attributes.
			/// </summary>
			public GlobalizedPropertyDescriptor( PropertyDescriptor basePD, string table ) : base( basePD )
			{
				_basePD = basePD;
				_table = table;
				_key = basePD.Name;
				// A GlobalizedPropertyAttribute replaces the key, and replaces the table only when
				// its Table is non-empty; its setter turns null into "", so the Length check
				// cannot fail.
				GlobalizedPropertyAttribute gpa = basePD.Attributes[ typeof( GlobalizedPropertyAttribute ) ] as GlobalizedPropertyAttribute;
				if( gpa != null )
				{
					_key = gpa.Name;
					if( gpa.Table.Length > 0 )
					{
						_table = gpa.Table;
					}
				}
			}

			public override string DisplayName
			{
				get
				{
					// For a property Login with no attribute, the key looked up here is
					// "LoginName" and the fallback is the property's normal display name.
					string text = Messages.Find( _table, _key + "Name" );
					return text == null ? _basePD.DisplayName : text;
				}
			}

			public override string Description
			{
				get
				{
					// Looked up as "LoginDescription" in the same example; a missing key keeps the
					// description from the property's own attributes.
					string text = Messages.Find( _table, _key + "Description" );
					return text == null ? _basePD.Description : text;
				}
			}

			public override bool CanResetValue( object component )
			{
				return _basePD.CanResetValue( component );
			}

			public override Type ComponentType
			{
				get { return _basePD.ComponentType; }
			}

			/// <summary>
			/// Values are not changed by globalization; only the texts shown in the grid differ.
			/// </summary>
			public override object GetValue( object component )
			{
				return _basePD.GetValue( component );
			}

			public override bool IsReadOnly
			{
				get { return _basePD.IsReadOnly; }
			}

			public override Type PropertyType
			{
				get { return _basePD.PropertyType; }
			}

			public override void ResetValue( object component )
			{
				_basePD.ResetValue( component );
			}

			public override void SetValue( object component, object value )
			{
				_basePD.SetValue( component, value );
			}

			public override bool ShouldSerializeValue( object component )
			{
				return _basePD.ShouldSerializeValue( component );
			}
		}
	}
}
