/*
 * Hosts an ActiveX control in Windows Forms, forwarding two string properties and six methods to
 * its COM interface and passing its CallDE event on to .NET handlers. AxHost calls
 * AttachInterfaces to store the COM object in ocx, then CreateSink to connect the multicaster as
 * the event sink, and DetachSink to disconnect it. Every member throws
 * InvalidActiveXStateException while ocx is null. On CallDE, the multicaster wraps the three
 * by-ref strings, raises the event, then writes any handler changes back to the control.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Permissions;
namespace AxViewDM
{


	[DefaultEvent("CallDE")]
	[DesignTimeVisible(true)]
	[System.Windows.Forms.AxHost.Clsid("{695fd46c-59ea-455a-ae5b-4eef4e21452b}")]
	public class AxDMCell : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// COM interface of the hosted control, which stays null until AttachInterfaces succeeds.
		/// </summary>
		private ViewDM._DMCell ocx;
		private AxDMCellEventMulticaster eventMulticaster;
		/// <summary>
		/// Held so DetachSink can undo the event connection made in CreateSink.
		/// </summary>
		private System.Windows.Forms.AxHost.ConnectionPointCookie cookie;


        /// <summary>
        /// AxHost creates the ActiveX instance from this class id.
        /// </summary>
        public AxDMCell()
            : base("695fd46c-59ea-455a-ae5b-4eef4e21452b")
        {
        }
		#region PropertyAccess
		/// <summary>
		/// Hidden from designer serialization, so the value is not written into designer-generated
		/// code.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1745027073)]
		public virtual string GetDEKey
		{
			get 
			{
				if (ocx == null)
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDEKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.GetDEKey;
			}
			set 
			{
				if (ocx == null)
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetDEKey", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				ocx.GetDEKey = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DispId(1745027072)]
		public virtual string GetPublicPath
		{
			get 
			{
				if (ocx == null)
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPublicPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertyGet);
				return ocx.GetPublicPath;
			}
			set 
			{
				if (ocx == null)
					throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetPublicPath", System.Windows.Forms.AxHost.ActiveXInvokeKind.PropertySet);
				ocx.GetPublicPath = value;
			}
		}
		#endregion

		#region _DMCell Event_handler delegate declarations
		
		public event __DMCell_CallDEEventHandler CallDE;

		#endregion
		#region _DMCell Methods
		
		public virtual void Load()
		{
			if (ocx == null)
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("Load", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.Load();
		}
		
		public virtual void RefreshColWidth()
		{
			if (ocx == null)
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("RefreshColWidth", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.RefreshColWidth();
		}
		
		public virtual void LoadDM()
		{
			if (ocx == null)
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadDM", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.LoadDM();
		}
		
		public virtual void LoadData()
		{
			if (ocx == null)
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadData", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.LoadData();
		}
		
		/// <summary>
		/// dMID is passed by reference, so the control may change the caller's variable.
		/// </summary>
		public virtual void LoadSM(ref int dMID)
		{
			if (ocx == null)
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("LoadSM", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			ocx.LoadSM(ref dMID);
		}
		
		/// <summary>
		/// gU_Unit is also by reference, so the control may rewrite it as well as return a string.
		/// </summary>
		public virtual string GetBaseUnit(ref string gU_Unit)
		{
			if (ocx == null)
				throw new System.Windows.Forms.AxHost.InvalidActiveXStateException("GetBaseUnit", System.Windows.Forms.AxHost.ActiveXInvokeKind.MethodInvoke);
			string result = ocx.GetBaseUnit(ref gU_Unit);
			return result;
		}
		#endregion
		#region EventMulticaster Creation
		
		/// <summary>
		/// Errors are swallowed, so if connecting fails the control keeps working but CallDE is
		/// never raised.
		/// </summary>
		protected override void CreateSink()
		{
			try
			{
				eventMulticaster = new AxDMCellEventMulticaster(this);
				cookie = new System.Windows.Forms.AxHost.ConnectionPointCookie((object)ocx,(object)eventMulticaster,typeof(ViewDM.__DMCell));
			}
			catch(Exception)
			{
			}
		}
		#endregion
		#region EventMulticaster Disconnection
		
		/// <summary>
		/// If CreateSink failed, cookie may be null, and that exception is caught here too.
		/// </summary>
		protected override void DetachSink()
		{
			try
			{
				cookie.Disconnect();
			}
			catch(Exception)
			{
			}
		}		
		#endregion
		#region interfaceAttachment
		
		/// <summary>
		/// A failed cast leaves ocx null, so later member calls throw InvalidActiveXStateException
		/// rather than failing here.
		/// </summary>
		protected override void AttachInterfaces()
		{
			try
			{
				ocx = (ViewDM._DMCell)this.GetOcx();
			}
			catch(Exception)
			{
			}
		}
		#endregion

		#region EventConversion
		
		/// <summary>
		/// With no subscribers nothing runs, and the multicaster hands the arguments back
		/// unchanged.
		/// </summary>
		internal void RaiseOnCallDE(object sender,__DMCell_CallDEEvent e)
		{
			if(CallDE!=null)
				CallDE(sender, e);
		}
		#endregion 

	}


	#region Event arguments 	

	/// <summary>
	/// Fields are public and writable so handlers can change them before the multicaster copies
	/// them back.
	/// </summary>
	public class __DMCell_CallDEEvent
	{
		public string dECode;
		public string dEName;
		public string dEUnit;

		public __DMCell_CallDEEvent(string dECode, string dEName, string dEUnit)
		{
			this.dECode = dECode;
			this.dEName = dEName;
			this.dEUnit = dEUnit;
		}
	}

	#endregion


	#region EventMulticasterClass
	/// <summary>
	/// No class interface is generated, so COM sees only the __DMCell interface it implements.
	/// </summary>
	[ClassInterface(ClassInterfaceType.None)]
	public class AxDMCellEventMulticaster : ViewDM.__DMCell
	{
		private AxDMCell parent;
		public AxDMCellEventMulticaster(AxDMCell parent)
		{
			this.parent = parent;
		}

		/// <summary>
		/// Example: if a handler sets e.dEUnit to "kg", the control gets "kg" back in dEUnit.
		/// </summary>
		public virtual void CallDE(ref string dECode, ref string dEName, ref string dEUnit)
		{
			// Let the control fire the appropriate event
			__DMCell_CallDEEvent e = new __DMCell_CallDEEvent(dECode, dEName, dEUnit);
			parent.RaiseOnCallDE(parent, e);
			dECode = e.dECode;
			dEName = e.dEName;
			dEUnit = e.dEUnit;
		}


	}
	#endregion


}
