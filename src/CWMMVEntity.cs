/*
 * Wraps a WmModuleVersionEntity, held in the base field _wme, together with the CModuleVersion it
 * belongs to. The data constructor keeps both objects; the XML constructor fills a new
 * WmModuleVersionEntity from the node and leaves ModuleVersion null. Parent and WMMVE cast with
 * as, so they return null when the stored object has another type.
 */
using System.Windows.Forms; 
using System.ComponentModel;
using IxveMex.syvoVex.Common; 
using IxveMex.syvoVex.Editors_v4.WebServices.WmEnterpriseMapping; 


namespace IxveMex.syvoVex.Editors_v4
{
	[GlobalizedObject("IxveMex.syvoVex.Common.Resources.CEntity")]
	public class CWMMVEntity : CWMEntity
	{
		CModuleVersion _mv = null; 
		public CWMMVEntity(WebServices.WmEnterpriseMapping.WmModuleVersionEntity WMMVE, CModuleVersion MV) : base(WMMVE)
		{
			_className=GetType().Name;
			this._mv = MV; 
		}


		public CWMMVEntity(System.Xml.XmlNode mveNode)
		{
			_className=GetType().Name;
			// An empty WmModuleVersionEntity is created first so Constants.LoadObjectAsXML has an
			// object to fill.
			_wme = new Editors_v4.WebServices.WmEnterpriseMapping.WmModuleVersionEntity();
			Constants.LoadObjectAsXML(mveNode, _wme);
		}


		[GlobalizedCategory("catEntityData"), 
		Browsable(false), 
		ReadOnly(true),
		TypeConverter(typeof(ExpandableObjectConverter)),
		Description("The name of the Parent Entity")]
		public CWMMVEntity Parent
		{
			get { return _parent as CWMMVEntity; }
			set { this.ParentObject = value; }
		}

		[Browsable(false)]
		public WmModuleVersionEntity WMMVE
		{
			get { return _wme as WmModuleVersionEntity;}
		}

		[Browsable(false)]
		public CModuleVersion ModuleVersion
		{
			get { return this._mv; }
		}

	}
}
