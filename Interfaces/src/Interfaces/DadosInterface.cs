/*
 * Holds one interface's status, name, port, model, communication type, baud rate (as a string) and
 * serial, plus three flags and optional USB details. The six-argument constructor first runs the
 * parameterless one, then overwrites the status and five strings. CopyTo copies every field into
 * another instance, and Clone builds on it. Dispose clears the strings and disposes the USB
 * details this object owns.
 */
using System;
using USB;

namespace Interfaces
{
	public class DadosInterface : IDisposable
	{
		public DadosInterface()
		{
			this._Estatus = e_EstatusInterfaces.Testado;
			this._Interface = _Porta = _Modelo = _Comunicacao = _Serial = "";
			this._BaudRate = "";
			this._Existe = true;
			this._Usando = this._Manual = false;
		}
		
		/// <summary>
		/// Because the parameterless constructor runs first, Serial stays "", Existe stays true,
		/// and Usando and Manual stay false. A Baudrate of 9600 is stored as "9600".
		/// </summary>
		public DadosInterface(e_EstatusInterfaces Estatus, string Interface, string Porta, string Modelo, string Comunicacao, int Baudrate) : this()
		{
			this._Estatus = Estatus;
			this._Interface = Interface;
			this._Porta = Porta;
			this._Modelo = Modelo;
			this._Comunicacao = Comunicacao;
			this._BaudRate = Baudrate.ToString().Trim();
		}
		
		#region Definições e Variáveis
		public enum e_EstatusInterfaces
		{
			Testando,
			Testado,
			OK,
			Erro,
			Usada,
			// Outros nomes dados no programa aos mesmos estados (lâmpadas, conexão das aquisições,
			// ícones de estado): amarelo = Testando, verde = OK, vermelho = Erro.
			NaoTestada = Testando,
			Aguardando = Testando,
			Conectando = Testando,
			Conectada = OK,
			Conectado = OK,
			CONECTADO = OK,
			Ativada = OK,
			Desconectada = Erro,
			DESCONECTADO = Erro,
			esReiniciando = Erro,
			Nenhuma = Erro
		}
		
		private e_EstatusInterfaces _Estatus;
		private string _Interface;
		private string _Porta;
		private string _Modelo;
		private string _Comunicacao;
		private string _BaudRate;
		private string _Serial;
		private bool _Existe;
		private bool _Manual;
		private bool _Usando;
		private InterfaceInformation _InformacaoUSB;
		
		public e_EstatusInterfaces Estatus
		{
			get {return this._Estatus;}
			set {_Estatus = value;}
		}
		
		public string Interface
		{
			get {return this._Interface;}
			set {_Interface = value;}
		}
		
		public string Porta
		{
			get {return this._Porta;}
			set {_Porta = value;}
		}
		
		public string Modelo
		{
			get {return this._Modelo;}
			set {_Modelo = value;}
		}
		
		public string Comunicacao
		{
			get {return this._Comunicacao;}
			set {_Comunicacao = value;}
		}
		
		public string Baudrate
		{
			get {return this._BaudRate;}
			set {_BaudRate = value;}
		}

		public bool Existe
		{
			get {return this._Existe;}
			set {_Existe = value;}
		}
		
		public bool Manual
		{
			get {return this._Manual;}
			set {_Manual = value;}
		}
		
		public string Serial
		{
			get {return this._Serial;}
			set {_Serial = value;}
		}
		
		public bool Usando
		{
			get {return this._Usando;}
			set {_Usando = value;}
		}
		
		public InterfaceInformation InformacaoUSB
		{
			get {return this._InformacaoUSB;}
			set {_InformacaoUSB = value;}
		}

		#endregion
		
		#region Métodos
		
		public virtual void CopyTo(object Dados)
		{
			// A null argument casts to null and then throws at the first assignment; an argument
			// of any other type throws InvalidCastException.
			DadosInterface DI = (DadosInterface)Dados;
			
			DI.Estatus = this._Estatus;
			DI.Interface = this._Interface;
			DI.Porta = this._Porta;
			DI.Modelo = this._Modelo;
			DI.Comunicacao = this._Comunicacao;
			DI.Baudrate = this._BaudRate;
			DI.Serial = this._Serial;
			DI.Existe = this._Existe;
			DI.Manual = this._Manual;
			DI.Usando = this._Usando;
			
			// USB details are copied field by field into the target's own instance, which is
			// created if missing, so the two objects never share one InterfaceInformation. When
			// this object has none, the target keeps whatever it already had.
			if(this._InformacaoUSB != null)
			{
				if(DI.InformacaoUSB == null)
				{
					DI.InformacaoUSB = new InterfaceInformation();
				}
				this._InformacaoUSB.CopyTo(DI.InformacaoUSB);
			}
			
			DI = null;
		}
		
		public virtual DadosInterface Clone()
		{
			var tmp = new DadosInterface();
			this.CopyTo(tmp);
			return tmp;
		}
		
		/// <summary>
		/// After this call the string properties return null. Disposing the USB details affects no
		/// copy, because CopyTo never shares that instance.
		/// </summary>
		public void Dispose()
		{
			this._Interface = null;
			this._Interface = null;
			this._Porta = null;
			this._Modelo = null;
			this._Comunicacao = null;
			this._BaudRate = null;
			this._Serial = null;
			if(this._InformacaoUSB != null)
			{
				this._InformacaoUSB.Dispose();
				this._InformacaoUSB = null;
			}
		}
		#endregion
	}
}
