/*
 * Holds the data detected for one interface: amplifier flags (hybrid, force, gain, channels), a
 * firmware version number, separate firmware and CI version bytes with a CI model letter, and a
 * reset flag. VersaoCompleta joins the four version bytes and the CI model into one display text.
 * CopyTo first lets the base class copy its own fields, then copies these extra fields into a
 * target of exactly this type. Clone creates a new instance and fills it through CopyTo, so the
 * two stay in step.
 */
using System;
using System.Collections.Generic;
using SELLENO.Classes_Config;

namespace SELLENO.Classes_Gerais
{
    /// <summary>
    /// Extends the base interface data with amplifier-specific fields and the firmware and CI
    /// version parts.
    /// </summary>
    class clDadosInterfaceSELLENO : Interfaces.DadosInterface
    {
        /// <summary>
        /// The constructor starts these at false, false, 0 and empty text.
        /// </summary>
        private bool _Hibrido;
        private bool _Forca;
        private byte _Ganho;
        private string _Canais;

        /// <summary>
        /// This int is kept apart from the four version bytes, and VersaoCompleta reads only the
        /// bytes, so setting VersaoFirmware alone does not change the formatted text.
        /// </summary>
        private int _VersaoFirmWare;
        private byte _VersionFWMinor, _VersionFWMajor;
        private byte _VersionCIMinor, _VersionCIMajor;
        /// <summary>
        /// This flag is not set in the constructor, so it starts at false, the default for a bool
        /// field.
        /// </summary>
        private bool _PrecisaResetar;
        private string _CIModel = "";

        /// <summary>
        /// The version bytes are not set here, so they start at 0, and _CIModel starts as "" from
        /// its initializer. A new instance therefore gives "0.0 - 0.0-" from VersaoCompleta.
        /// </summary>
        public clDadosInterfaceSELLENO()
        {
            _Hibrido = _Forca = false;
            _Canais = "";
            _VersaoFirmWare = 0;
            _Ganho = 0;
        }

        public bool Hibrido
        {
            get
            {
                return _Hibrido;
            }
            set
            {
                _Hibrido = value;
            }
        }
        public bool Forca
        {
            get
            {
                return _Forca;
            }
            set
            {
                _Forca = value;
            }
        }
        public byte Ganho
        {
            get
            {
                return _Ganho;
            }
            set
            {
                _Ganho = value;
            }
        }
        public string Canais
        {
            get
            {
                return _Canais;
            }
            set
            {
                _Canais = value;
            }
        }

        public int VersaoFirmware
        {
            get
            {
                return _VersaoFirmWare;
            }
            set
            {
                _VersaoFirmWare = value;
            }
        }

        public string VersaoCompleta
        {
            get
            {
                // For example, FW 5.2 with CI 1.3 and model "A" gives "5.2 - 1.3-A".
                return String.Format("{0}.{1} - {2}.{3}-" + _CIModel, _VersionFWMajor, _VersionFWMinor, _VersionCIMajor, _VersionCIMinor);
            }
        }

        public string CIModel
        {
            get
            {
                return _CIModel;
            }
            set
            {
                // Null becomes empty so that VersaoCompleta never has to handle null.
                if (value == null)
                    value = "";

                // The comparison uses the untrimmed value. For example, " A" differs from "A" and
                // is stored as "A", while setting "A" again writes nothing.
                if (_CIModel != value)
                    _CIModel = value.Trim();
            }
        }

        public byte VersionCIMajor
        {
            get
            {
                return _VersionCIMajor;
            }
            set
            {
                // The check only skips writing an equal value, so the field always ends up equal
                // to value. The other three version setters work the same way.
                if (_VersionCIMajor != value)
                    _VersionCIMajor = value;
            }
        }

        public byte VersionCIMinor
        {
            get
            {
                return _VersionCIMinor;
            }
            set
            {
                if (_VersionCIMinor != value)
                    _VersionCIMinor = value;
            }
        }

        public byte VersionFWMajor
        {
            get
            {
                return _VersionFWMajor;
            }
            set
            {
                if (_VersionFWMajor != value)
                    _VersionFWMajor = value;
            }
        }

        public byte VersionFWMinor
        {
            get
            {
                return _VersionFWMinor;
            }
            set
            {
                if (_VersionFWMinor != value)
                    _VersionFWMinor = value;
            }
        }

        public bool PrecisaResetar
        {
            get
            {
                return _PrecisaResetar;
            }
            set
            {
                _PrecisaResetar = value;
            }
        }

        public override void CopyTo(object Dados)
        {
            // The base fields are copied first, and the fields below are added on top of them.
            base.CopyTo(Dados);
            // Only an exact clDadosInterfaceSELLENO gets the extra fields; any other type gets only
            // what base.CopyTo copies.
            if (Dados.GetType() == typeof(clDadosInterfaceSELLENO))
            {
                clDadosInterfaceSELLENO Dados2 = (clDadosInterfaceSELLENO)Dados;
                Dados2.Hibrido = _Hibrido;
                Dados2.Forca = _Forca;
                Dados2.Ganho = _Ganho;
                Dados2.Canais = _Canais;
                Dados2.VersaoFirmware = _VersaoFirmWare;
                Dados2.VersionCIMajor = _VersionCIMajor;
                Dados2.VersionCIMinor = _VersionCIMinor;
                Dados2.VersionFWMajor = _VersionFWMajor;
                Dados2.VersionFWMinor = _VersionFWMinor;
                // This goes through the CIModel setter, which trims again; an already trimmed
                // value stays the same.
                Dados2.CIModel = _CIModel;
                Dados2.PrecisaResetar = _PrecisaResetar;
            }
        }


        /// <summary>
        /// Builds a new instance and copies through CopyTo, so a field left out of CopyTo is also
        /// lost in Clone.
        /// </summary>
        public override Interfaces.DadosInterface Clone()
        {
            // The return type is the base DadosInterface, so callers must cast to reach the fields
            // added here.
            clDadosInterfaceSELLENO Dados = new clDadosInterfaceSELLENO();
            CopyTo(Dados);
            return Dados;
        }
    }
}
