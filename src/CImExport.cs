/*
 * Defines the progress payload for transmissions, and two classes, CImport and CExport, that
 * attach handlers to the TransmitError and ProgressStatus events of a CEServer's SecurityData.
 * CTransmitProgressEventArgs is a property bag that its constructor fills in one step. After that,
 * every field except the stored sender can be changed through a setter. CImport and CExport are
 * wired the same way: each binds its handlers while it is being constructed.
 */
using System;

namespace IxveMex.syvoVex.Editors_v4
{
	#region
	/// <summary>
	/// Summary description for CTransmitProgressEventArgs.
	/// </summary>
	public class CTransmitProgressEventArgs : EventArgs
	{
		/// <summary>
		/// Kept apart from the event's own sender argument and exposed only through the read-only
		/// sender property, so it is fixed once the constructor has run.
		/// </summary>
		private object _sender;
		private string _title;
		private string _subTitle;
		private string _description;
		/// <summary>
		/// Neither count is checked against the other or against zero, so ProcessedCount can exceed
		/// TotalRecords, or be negative, if the raiser passes such values.
		/// </summary>
		private int _processedCount;
		private int	_totalRecords;

		/// <summary>
		/// Stores each argument as given, nulls included; nothing is trimmed or validated here.
		/// </summary>
		public CTransmitProgressEventArgs(object sender, string Title, string SubTitle, string Description, int ProcessedCount, int TotalRecords)
		{
			_sender = sender;

			_title				= Title;
			_subTitle			= SubTitle;
			_description		= Description;
			_processedCount	= ProcessedCount;
			_totalRecords		= TotalRecords;
		}

		public string Title
		{
			get
			{
				return _title;
			}
			set
			{
				_title = value;
			}
		}

		public string SubTitle
		{
			get
			{
				return _subTitle;
			}
			set
			{
				_subTitle = value;
			}
		}

		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		public int ProcessedCount
		{
			get
			{
				return _processedCount;
			}
			set
			{
				_processedCount = value;
			}
		}

		public int TotalRecords
		{
			get
			{
				return _totalRecords;
			}
			set
			{
				_totalRecords = value;
			}
		}

		public object sender
		{
			get
			{
				return _sender;
			}
		}
	}
	#endregion

	#region
	/// <summary>
	/// Summary description for CImport.
	/// </summary>
	public class CImport
	{
		private CEServer _eServer;
	
		private readonly string _className = typeof(CImport).Name;

		/// <summary>
		/// The subscription happens inside the constructor, so eServer and its SecurityData must
		/// not be null, or construction fails with a NullReferenceException.
		/// </summary>
		public CImport(CEServer eServer)
		{
			_eServer = eServer;

			_eServer.SecurityData.TransmitError		+= new CSecurity.TransmitErrorHandler(securityData_TransmitError);
			_eServer.SecurityData.ProgressStatus	+= new CSecurity.ProgressStatusHandler(SecurityData_ProgressStatus);
		}

		private void securityData_TransmitError(object sender, CTransmitErrorEventArgs e)
		{
		}
		
		private void SecurityData_ProgressStatus(object sender, CTransmitProgressEventArgs e)
		{
		}
	}
	#endregion

	#region
	/// <summary>
	/// Summary description for CExport.
	/// </summary>
	public class CExport
	{
		private CEServer _eServer;
	
		private readonly string _className = typeof(CExport).Name;

		/// <summary>
		/// Same wiring as CImport: both handlers attach to the SecurityData of the server passed
		/// in, which therefore must not be null.
		/// </summary>
		public CExport(CEServer eServer)
		{
			_eServer = eServer;

			_eServer.SecurityData.TransmitError		+= new CSecurity.TransmitErrorHandler(securityData_TransmitError);
			_eServer.SecurityData.ProgressStatus	+= new CSecurity.ProgressStatusHandler(SecurityData_ProgressStatus);
		}

		private void securityData_TransmitError(object sender, CTransmitErrorEventArgs e)
		{
		}
		
		private void SecurityData_ProgressStatus(object sender, CTransmitProgressEventArgs e)
		{
		}
	}
	#endregion
}
