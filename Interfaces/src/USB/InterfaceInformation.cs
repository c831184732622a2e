/*
 * Stores a USB device's VID, PID, path, maker and product strings, together with a progress state
 * and a watchdog counter. Every constructor chains to the three-argument one, which sets the state
 * to Nenhum and the watchdog to 0, so Fabricante and Produto stay null until assigned. CopyTo
 * overwrites all seven fields of another instance, Clone applies it to a fresh object, and Dispose
 * nulls the strings.
 */
using System;

namespace USB
{
	public class InterfaceInformation : IDisposable
	{
		#region Definições e Variáveis

		public enum e_Estatus
		{
			Nenhum,
			AguardandoZ,
			PedirSerial,
			AguardandoSerial,
			PedirInformacoes,
			AguardandoInformacoes
		}
		
		private string _VID;
		private string _PID;
		private string _Path;
		private string _Fabricante;
		private string _Produto;
		private e_Estatus _Estatus;
		private int _WatchDog;
		
		#endregion
	
		#region Propriedades
		
		public string VID
		{
			get {return _VID;}
			set {_VID = value;}
		}
		
		public string PID
		{
			get {return _PID;}
			set {_PID = value;}
		}
		
		public string Path
		{
			get {return _Path;}
			set {_Path = value;}
		}
		
		public string Fabricante
		{
			get {return _Fabricante;}
			set {_Fabricante = value;}
		}
		
		public string Produto
		{
			get {return _Produto;}
			set {_Produto = value;}
		}
		
		public e_Estatus Estatus
		{
			get {return _Estatus;}
			set {_Estatus = value;}
		}
		
		public int WatchDog
		{
			get {return _WatchDog;}
			set {_WatchDog = value;}
		}
		
		#endregion
		
		#region Métodos
		public InterfaceInformation() : this("", "", "")
		{
		}

		public InterfaceInformation(string VID, string PID) : this(VID, PID, "")
		{
		}
		
		public InterfaceInformation(string VID, string PID, string Path)
		{
			this._VID = VID;
			this._PID = PID;
			this._Path = Path;
			this._Estatus = e_Estatus.Nenhum;
			this._WatchDog = 0;
		}
		
		/// <summary>
		/// Strings are assigned by reference, which is enough because they are immutable. A null
		/// target throws NullReferenceException.
		/// </summary>
		public void CopyTo(InterfaceInformation Informacao)
		{
			Informacao.VID = this._VID;
			Informacao.PID = this._PID;
			Informacao.Path = this._Path;
			Informacao.Fabricante = this._Fabricante;
			Informacao.Produto = this._Produto;
			Informacao.Estatus = this._Estatus;
			Informacao.WatchDog =  this._WatchDog;
		}
		
		public InterfaceInformation Clone()
		{
			var tmp = new InterfaceInformation();
			this.CopyTo(tmp);
			return tmp;
		}
		
		/// <summary>
		/// Estatus and WatchDog keep their values; only the five strings become null.
		/// </summary>
		public void Dispose()
		{
			this._VID = null;
			this._PID = null;
			this._Path = null;
			this._Fabricante = null;
			this._Produto = null;
		}
		#endregion
	}
}
