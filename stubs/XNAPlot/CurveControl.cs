// Substituto do controle de plotagem XNAPlot.CurveControl (o original desenha pela placa de
// vídeo): um UserControl que guarda os pontos de cada canal e os desenha com GDI+, com grade,
// painéis de escala, título, marcas de tempo e faixa selecionada. Só os membros que o programa
// chama. Os dados podem vir de qualquer thread; o desenho é sempre feito na thread da interface.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace XNAPlot
{
    /// <summary>
    /// Gráfico de vários canais de pontos (tempo em ms, valor). A câmera dá o tempo da borda
    /// esquerda e o valor do meio da área de dados; a grade tem 10 divisões de tempo e 8 de valor.
    /// Um canal inexistente é ignorado: o visualizador de traçado plota ao redimensionar, antes
    /// de criar o seu canal.
    /// </summary>
    public class CurveControl : UserControl
    {
        /// <summary>
        /// Adaptador de vídeo onde o gráfico é desenhado
        /// </summary>
        public struct s_Adapters
        {
            private string _Name;
            private int _DeviceId;

            public s_Adapters(string Name, int DeviceId)
            {
                _Name = Name;
                _DeviceId = DeviceId;
            }

            /// <summary>
            /// Nome mostrado ao usuário; nulo quando nenhum foi escolhido
            /// </summary>
            public string Name
            {
                get { return _Name; }
            }

            public int DeviceId
            {
                get { return _DeviceId; }
            }

            public override bool Equals(object obj)
            {
                if (!(obj is s_Adapters))
                {
                    return false;
                }
                s_Adapters lOutro = (s_Adapters)obj;
                return lOutro._Name == _Name && lOutro._DeviceId == _DeviceId;
            }

            public override int GetHashCode()
            {
                return (_Name == null ? 0 : _Name.GetHashCode()) ^ _DeviceId;
            }
        }

        /// <summary>
        /// Pontos de um canal, intercalados (tempo, valor)
        /// </summary>
        private class Canal
        {
            public float[] Pontos = new float[256];
            public int Quantidade;
            /// <summary>
            /// Máximo de floats guardados (0 = sem limite); passando dele os mais antigos saem
            /// </summary>
            public int Limite;
            public Color Cor = Color.Black;
        }

        private class MarcaTempo
        {
            public double Tempo;
            public string Texto = "";
            public Color Cor = Color.Red;
        }

        private const int c_DivisoesTempo = 10;
        private const int c_DivisoesValor = 8;

        private readonly object _Trava = new object();
        private readonly Dictionary<int, Canal> _Canais = new Dictionary<int, Canal>();
        private readonly List<MarcaTempo> _Marcas = new List<MarcaTempo>();
        private int _ProximoCanal = 1;

        private Scale _Escala = Scale.MillSeconds;
        private DrawType _Tracado = DrawType.Lines;
        private DrawScheme _Esquema = DrawScheme.Digital;
        /// <summary>
        /// Tempo por divisão, sempre em milissegundos
        /// </summary>
        private float _TempoDivisao = 1000f;
        private float _ValorDivisao = 0.5f;
        /// <summary>
        /// Tempo da borda esquerda em milissegundos
        /// </summary>
        private float _CameraX;
        /// <summary>
        /// Valor no meio da área de dados
        /// </summary>
        private float _CameraY;
        private bool _AutoMoveCamera = true;
        private bool _DrawLastPoint;
        private bool _LockWidthWithHeight;
        private bool _AceleracaoSoftware;
        private s_Adapters _Adaptador = GetDefaultAdapter();

        private int _PainelHorizontal = 25;
        private int _PainelVertical = 60;
        private int _DecimaisTempo;
        private int _DecimaisValor = 2;
        private string _Titulo = "";
        private string _Unidade = "";

        private Color _CorFundo = Color.White;
        private Color _CorGrade = Color.LightGray;
        private Color _CorLinhaBase = Color.Gray;
        private Color _CorPainel = Color.WhiteSmoke;
        private Color _CorNumeros = Color.Black;
        private Color _CorLinhaZero = Color.Red;
        private Color _CorUnidadeValor = Color.Red;
        private Color _CorUnidadeTempo = Color.Red;
        private Color _CorTitulo = Color.Red;

        private bool _TemFaixa;
        /// <summary>
        /// Bordas da faixa destacada, em ms: a faixa acompanha os dados quando a câmera ou a
        /// escala mudam
        /// </summary>
        private float _FaixaInicial;
        private float _FaixaFinal;

        private readonly Redesenho _Redesenho;
        private Size _TamanhoAnterior;

        /// <summary>
        /// Levantado quando a área de desenho muda de tamanho. Ela é refeita vazia: os pontos
        /// dos canais são descartados e quem plotou deve enviá-los de novo.
        /// </summary>
        public event EventHandler ViewportResized;

        public CurveControl()
        {
            _Redesenho = new Redesenho(this);
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
            _TamanhoAnterior = Size;
        }

        #region Adaptadores

        /// <summary>
        /// Adaptadores desta máquina: só o desenho GDI+
        /// </summary>
        public static List<s_Adapters> GetAdapters()
        {
            List<s_Adapters> lLista = new List<s_Adapters>();
            lLista.Add(GetDefaultAdapter());
            return lLista;
        }

        public static s_Adapters GetDefaultAdapter()
        {
            return new s_Adapters("GDI+ (desenho em software)", 0);
        }

        public s_Adapters SelectedAdapter
        {
            set { _Adaptador = value; }
        }

        /// <summary>
        /// Guarda a escolha; o desenho aqui é sempre por software
        /// </summary>
        public void SetHardwareAccelerationStatus(bool Status)
        {
            _AceleracaoSoftware = Status;
        }

        /// <summary>
        /// Outro nome de SetHardwareAccelerationStatus, usado por um designer
        /// </summary>
        public void a(bool Status)
        {
            SetHardwareAccelerationStatus(Status);
        }

        /// <summary>
        /// Marca o último ponto de cada canal com um círculo
        /// </summary>
        public bool DrawLastPoint
        {
            set
            {
                lock (_Trava)
                {
                    _DrawLastPoint = value;
                }
                Redesenhar();
            }
        }

        public bool LockWidthWithHeight
        {
            set { _LockWidthWithHeight = value; }
        }

        #endregion

        #region Canais

        /// <summary>
        /// Cria um canal que guarda até MemoriaBytes de pontos (os mais antigos saem); retorna o
        /// identificador, sempre positivo
        /// </summary>
        public int CreateChannel(int MemoriaBytes, Color Cor)
        {
            lock (_Trava)
            {
                Canal lCanal = new Canal();
                lCanal.Cor = Cor;
                lCanal.Limite = MemoriaBytes > 0 ? (MemoriaBytes / sizeof(float)) & ~1 : 0;
                _Canais.Add(_ProximoCanal, lCanal);
                return _ProximoCanal++;
            }
        }

        /// <summary>
        /// Cria um canal sem limite de pontos
        /// </summary>
        public int CreateChannel()
        {
            return CreateChannel(0, Color.Black);
        }

        public void DestroyChannel(int ID)
        {
            lock (_Trava)
            {
                _Canais.Remove(ID);
            }
            Redesenhar();
        }

        /// <summary>
        /// Apaga os pontos do canal
        /// </summary>
        public void ResetChannel(int ID)
        {
            lock (_Trava)
            {
                Canal lCanal;
                if (_Canais.TryGetValue(ID, out lCanal))
                {
                    lCanal.Quantidade = 0;
                }
            }
            Redesenhar();
        }

        /// <summary>
        /// Refaz o desenho do canal para a área atual; os pontos são reduzidos por coluna de pixel
        /// a cada desenho, então o intervalo entre amostras não muda nada aqui
        /// </summary>
        public void OptimizeDrawing(int ID, float IntervaloMs)
        {
            Redesenhar();
        }

        /// <summary>
        /// Acrescenta ao canal Quantidade pares (tempo em ms, valor) de Pontos
        /// </summary>
        public void Plot(int ID, float[] Pontos, int Quantidade)
        {
            lock (_Trava)
            {
                Canal lCanal;
                if (!_Canais.TryGetValue(ID, out lCanal))
                {
                    return;
                }
                int lNovos = Quantidade * 2;
                if (lCanal.Limite > 0 && lNovos > lCanal.Limite)
                {
                    lCanal.Quantidade = 0;
                    AcrescentarPontos(lCanal, Pontos, lNovos - lCanal.Limite, lCanal.Limite);
                }
                else
                {
                    if (lCanal.Limite > 0 && lCanal.Quantidade + lNovos > lCanal.Limite)
                    {
                        // Descarta de uma vez um quarto do limite (ou o que faltar), para não
                        // mover todos os pontos a cada bloco que chega
                        int lDescartar = Math.Max(lCanal.Quantidade + lNovos - lCanal.Limite, (lCanal.Limite / 4) & ~1);
                        lDescartar = Math.Min(lDescartar, lCanal.Quantidade);
                        Array.Copy(lCanal.Pontos, lDescartar, lCanal.Pontos, 0, lCanal.Quantidade - lDescartar);
                        lCanal.Quantidade -= lDescartar;
                    }
                    AcrescentarPontos(lCanal, Pontos, 0, lNovos);
                }
                if (_AutoMoveCamera && lCanal.Quantidade >= 2)
                {
                    SeguirPonto(lCanal.Pontos[lCanal.Quantidade - 2], lCanal.Pontos[lCanal.Quantidade - 1]);
                }
            }
            Redesenhar();
        }

        /// <summary>
        /// Acrescenta todos os pares de Pontos
        /// </summary>
        public void Plot(int ID, float[] Pontos)
        {
            Plot(ID, Pontos, Pontos.Length / 2);
        }

        public void SetChannelColor(int ID, Color Cor)
        {
            lock (_Trava)
            {
                Canal lCanal;
                if (_Canais.TryGetValue(ID, out lCanal))
                {
                    lCanal.Cor = Cor;
                }
            }
            Redesenhar();
        }

        private static void AcrescentarPontos(Canal Canal, float[] Pontos, int Inicio, int Tamanho)
        {
            if (Canal.Quantidade + Tamanho > Canal.Pontos.Length)
            {
                int lNovoTamanho = Canal.Pontos.Length;
                while (lNovoTamanho < Canal.Quantidade + Tamanho)
                {
                    lNovoTamanho *= 2;
                }
                if (Canal.Limite > 0)
                {
                    lNovoTamanho = Math.Min(lNovoTamanho, Canal.Limite);
                }
                Array.Resize(ref Canal.Pontos, lNovoTamanho);
            }
            Array.Copy(Pontos, Inicio, Canal.Pontos, Canal.Quantidade, Tamanho);
            Canal.Quantidade += Tamanho;
        }

        #endregion

        #region Escalas e aparência

        /// <summary>
        /// Muda a unidade de tempo do eixo X; a área mostrada continua a mesma
        /// </summary>
        public void SetScale(Scale Escala)
        {
            lock (_Trava)
            {
                _Escala = Escala;
            }
            Redesenhar();
        }

        public new Scale Scale
        {
            get
            {
                lock (_Trava)
                {
                    return _Escala;
                }
            }
        }

        /// <summary>
        /// Tempo por divisão (na unidade da escala atual) e valor por divisão
        /// </summary>
        public void ZoomGrid(float TempoDivisao, float ValorDivisao)
        {
            lock (_Trava)
            {
                _TempoDivisao = TempoDivisao * MilissegundosPorUnidade(_Escala);
                _ValorDivisao = ValorDivisao;
            }
            Redesenhar();
        }

        /// <summary>
        /// Retorna o tempo por divisão (na unidade da escala atual) e o valor por divisão
        /// </summary>
        public void GetGridDivisionsPerTime(ref float TempoDivisao, ref float ValorDivisao)
        {
            lock (_Trava)
            {
                TempoDivisao = _TempoDivisao / MilissegundosPorUnidade(_Escala);
                ValorDivisao = _ValorDivisao;
            }
        }

        public DrawType DrawType
        {
            get
            {
                lock (_Trava)
                {
                    return _Tracado;
                }
            }
            set
            {
                lock (_Trava)
                {
                    _Tracado = value;
                }
                Redesenhar();
            }
        }

        public DrawScheme DrawScheme
        {
            get
            {
                lock (_Trava)
                {
                    return _Esquema;
                }
            }
            set
            {
                lock (_Trava)
                {
                    _Esquema = value;
                }
                Redesenhar();
            }
        }

        /// <summary>
        /// Altura do painel de baixo (tempo) e largura do painel da esquerda (valores), em pixels
        /// </summary>
        public void SetScalePanel(int Horizontal, int Vertical)
        {
            lock (_Trava)
            {
                _PainelHorizontal = Horizontal;
                _PainelVertical = Vertical;
            }
            Redesenhar();
        }

        /// <summary>
        /// Altura do painel de baixo, onde fica a escala de tempo
        /// </summary>
        public int HorizontalPanelSize
        {
            get
            {
                lock (_Trava)
                {
                    return _PainelHorizontal;
                }
            }
        }

        /// <summary>
        /// Casas decimais mínimas dos números da escala de tempo e da de valores
        /// </summary>
        public void SetScalePrecision(int DecimaisTempo, int DecimaisValor)
        {
            lock (_Trava)
            {
                _DecimaisTempo = DecimaisTempo;
                _DecimaisValor = DecimaisValor;
            }
            Redesenhar();
        }

        public void SetMeasureUnit(string Unidade)
        {
            lock (_Trava)
            {
                _Unidade = Unidade ?? "";
            }
            Redesenhar();
        }

        public void SetTitle(string Titulo)
        {
            lock (_Trava)
            {
                _Titulo = Titulo ?? "";
            }
            Redesenhar();
        }

        public void SetBackGroundColor<T>(T R, T G, T B, T A)
        {
            DefinirCor(ref _CorFundo, Color.FromArgb(Convert.ToInt32(A), Convert.ToInt32(R), Convert.ToInt32(G), Convert.ToInt32(B)));
        }

        public void SetGridColor(Color Cor)
        {
            DefinirCor(ref _CorGrade, Cor);
        }

        /// <summary>
        /// Cor da borda da área de dados
        /// </summary>
        public void SetBaseLineColor(Color Cor)
        {
            DefinirCor(ref _CorLinhaBase, Cor);
        }

        public void SetScalePanelColor(Color Cor)
        {
            DefinirCor(ref _CorPainel, Cor);
        }

        public void SetScaleNumberColor(Color Cor)
        {
            DefinirCor(ref _CorNumeros, Cor);
        }

        public void SetZeroLineColor(Color Cor)
        {
            DefinirCor(ref _CorLinhaZero, Cor);
        }

        public void SetMeasureUnitColor(Color Cor)
        {
            DefinirCor(ref _CorUnidadeValor, Cor);
        }

        public void SetTimeUnitColor(Color Cor)
        {
            DefinirCor(ref _CorUnidadeTempo, Cor);
        }

        public void SetTitleColor(Color Cor)
        {
            DefinirCor(ref _CorTitulo, Cor);
        }

        private void DefinirCor(ref Color Campo, Color Cor)
        {
            lock (_Trava)
            {
                Campo = Cor;
            }
            Redesenhar();
        }

        #endregion

        #region Câmera e coordenadas

        /// <summary>
        /// X: tempo da borda esquerda, na unidade da escala atual. Y: valor no meio da área.
        /// </summary>
        public void SetCamera(float X, float Y)
        {
            lock (_Trava)
            {
                _CameraX = X * MilissegundosPorUnidade(_Escala);
                _CameraY = Y;
            }
            Redesenhar();
        }

        public float CameraYPosition
        {
            get
            {
                lock (_Trava)
                {
                    return _CameraY;
                }
            }
        }

        /// <summary>
        /// Tempo da borda esquerda, na unidade da escala atual
        /// </summary>
        public float GetCameraRealX()
        {
            lock (_Trava)
            {
                return _CameraX / MilissegundosPorUnidade(_Escala);
            }
        }

        /// <summary>
        /// Põe o último ponto plotado no meio da tela e centra os valores visíveis
        /// </summary>
        public void CenterCamera()
        {
            lock (_Trava)
            {
                bool lTem = false;
                float lUltimo = 0f;
                foreach (Canal lCanal in _Canais.Values)
                {
                    if (lCanal.Quantidade >= 2 && (!lTem || lCanal.Pontos[lCanal.Quantidade - 2] > lUltimo))
                    {
                        lUltimo = lCanal.Pontos[lCanal.Quantidade - 2];
                        lTem = true;
                    }
                }
                if (!lTem)
                {
                    return;
                }
                _CameraX = lUltimo - _TempoDivisao * c_DivisoesTempo / 2f;
                float lMinimo = float.MaxValue;
                float lMaximo = float.MinValue;
                foreach (Canal lCanal in _Canais.Values)
                {
                    int lInicio = PrimeiroIndice(lCanal, _CameraX);
                    for (int i = lInicio; i < lCanal.Quantidade && lCanal.Pontos[i] <= lUltimo; i += 2)
                    {
                        lMinimo = Math.Min(lMinimo, lCanal.Pontos[i + 1]);
                        lMaximo = Math.Max(lMaximo, lCanal.Pontos[i + 1]);
                    }
                }
                if (lMinimo <= lMaximo)
                {
                    _CameraY = (lMinimo + lMaximo) / 2f;
                }
            }
            Redesenhar();
        }

        /// <summary>
        /// Quando ligado, a câmera acompanha os pontos novos conforme o DrawScheme
        /// </summary>
        public bool AutoMoveCamera
        {
            get
            {
                lock (_Trava)
                {
                    return _AutoMoveCamera;
                }
            }
            set
            {
                lock (_Trava)
                {
                    _AutoMoveCamera = value;
                }
            }
        }

        /// <summary>
        /// Move a câmera em pixels: X positivo vai para tempos maiores, Y positivo para valores
        /// maiores (o traçado desce)
        /// </summary>
        public void PanRelative(float DeltaX, float DeltaY)
        {
            lock (_Trava)
            {
                Rectangle lArea = AreaDados();
                _CameraX += DeltaX * MilissegundosPorPixel(lArea);
                _CameraY += DeltaY * ValorPorPixel(lArea);
            }
            Redesenhar();
        }

        /// <summary>
        /// Pixel do controle para tempo em ms
        /// </summary>
        public float XScreenToWorld(float X)
        {
            lock (_Trava)
            {
                return PixelParaTempo(X);
            }
        }

        /// <summary>
        /// Pixel do controle para tempo em ms (chamado dentro da trava)
        /// </summary>
        private float PixelParaTempo(float X)
        {
            Rectangle lArea = AreaDados();
            return _CameraX + (X - lArea.Left) * MilissegundosPorPixel(lArea);
        }

        /// <summary>
        /// Pixel do controle para valor
        /// </summary>
        public float YScreenToWorld(float Y)
        {
            lock (_Trava)
            {
                Rectangle lArea = AreaDados();
                return _CameraY - (Y - lArea.Top - lArea.Height / 2f) * ValorPorPixel(lArea);
            }
        }

        /// <summary>
        /// Tempo em ms para pixel do controle
        /// </summary>
        public float XWorldToScreen(float X)
        {
            lock (_Trava)
            {
                Rectangle lArea = AreaDados();
                return lArea.Left + (X - _CameraX) / MilissegundosPorPixel(lArea);
            }
        }

        #endregion

        #region Faixa e marcas de tempo

        /// <summary>
        /// Início da faixa destacada, dado em pixels do controle
        /// </summary>
        public void SetXInicilaFaixa(float X)
        {
            lock (_Trava)
            {
                _FaixaInicial = PixelParaTempo(X);
                _TemFaixa = true;
            }
            Redesenhar();
        }

        /// <summary>
        /// Fim da faixa destacada, dado em pixels do controle
        /// </summary>
        public void SetXFinalFaixa(float X)
        {
            lock (_Trava)
            {
                _FaixaFinal = PixelParaTempo(X);
                _TemFaixa = true;
            }
            Redesenhar();
        }

        public void ResetFaixa()
        {
            lock (_Trava)
            {
                _TemFaixa = false;
            }
            Redesenhar();
        }

        /// <summary>
        /// Marca no tempo do último ponto do canal
        /// </summary>
        public void CreateTimeMark(int ID)
        {
            float lTempo = 0f;
            lock (_Trava)
            {
                Canal lCanal;
                if (_Canais.TryGetValue(ID, out lCanal) && lCanal.Quantidade >= 2)
                {
                    lTempo = lCanal.Pontos[lCanal.Quantidade - 2];
                }
            }
            CreateTimeMark(ID, lTempo);
        }

        /// <summary>
        /// Marca no tempo dado em ms; SetTimeMarkParameters dá depois o texto e a cor. As marcas
        /// são do gráfico: o canal só dá o tempo em CreateTimeMark(ID).
        /// </summary>
        public void CreateTimeMark(int ID, double Tempo)
        {
            lock (_Trava)
            {
                MarcaTempo lMarca = new MarcaTempo();
                lMarca.Tempo = Tempo;
                _Marcas.Add(lMarca);
            }
            Redesenhar();
        }

        /// <summary>
        /// Texto e cor da última marca criada
        /// </summary>
        public void SetTimeMarkParameters<T>(string Texto, T R, T G, T B, T A)
        {
            lock (_Trava)
            {
                if (_Marcas.Count == 0)
                {
                    return;
                }
                MarcaTempo lMarca = _Marcas[_Marcas.Count - 1];
                lMarca.Texto = Texto ?? "";
                lMarca.Cor = Color.FromArgb(Convert.ToInt32(A), Convert.ToInt32(R), Convert.ToInt32(G), Convert.ToInt32(B));
            }
            Redesenhar();
        }

        public void ClearTimeMarks()
        {
            lock (_Trava)
            {
                _Marcas.Clear();
            }
            Redesenhar();
        }

        #endregion

        #region Desenho

        /// <summary>
        /// Pede um novo desenho; de outra thread, passa pela thread da interface
        /// </summary>
        private void Redesenhar()
        {
            _Redesenho.Pedir();
        }

        /// <summary>
        /// base.OnResize levanta Resize primeiro; só depois a área é refeita vazia e
        /// ViewportResized pede os pontos de novo, de modo que cada canal fica com uma só cópia
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (Size == _TamanhoAnterior)
            {
                return;
            }
            _TamanhoAnterior = Size;
            lock (_Trava)
            {
                foreach (Canal lCanal in _Canais.Values)
                {
                    lCanal.Quantidade = 0;
                }
            }
            if (ViewportResized != null)
            {
                ViewportResized(this, EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            lock (_Trava)
            {
                Rectangle lArea = AreaDados();
                float lMsPixel = MilissegundosPorPixel(lArea);
                float lValorPixel = ValorPorPixel(lArea);
                float lMeioY = lArea.Top + lArea.Height / 2f;

                using (SolidBrush lPainel = new SolidBrush(_CorPainel))
                {
                    g.FillRectangle(lPainel, ClientRectangle);
                }
                using (SolidBrush lFundo = new SolidBrush(_CorFundo))
                {
                    g.FillRectangle(lFundo, lArea);
                }

                DesenharGrade(g, lArea, lMsPixel, lValorPixel, lMeioY);

                g.SetClip(lArea);
                if (_TemFaixa)
                {
                    float lInicio = Math.Max(lArea.Left - 1, lArea.Left + (Math.Min(_FaixaInicial, _FaixaFinal) - _CameraX) / lMsPixel);
                    float lFim = Math.Min(lArea.Right + 1, lArea.Left + (Math.Max(_FaixaInicial, _FaixaFinal) - _CameraX) / lMsPixel);
                    if (lFim > lInicio)
                    {
                        using (SolidBrush lFaixa = new SolidBrush(Color.FromArgb(60, Color.SteelBlue)))
                        {
                            g.FillRectangle(lFaixa, lInicio, lArea.Top, lFim - lInicio, lArea.Height);
                        }
                    }
                }
                float lZero = lMeioY + _CameraY / lValorPixel;
                if (lZero >= lArea.Top && lZero <= lArea.Bottom)
                {
                    using (Pen lLinhaZero = new Pen(_CorLinhaZero))
                    {
                        g.DrawLine(lLinhaZero, lArea.Left, lZero, lArea.Right, lZero);
                    }
                }
                foreach (MarcaTempo lMarca in _Marcas)
                {
                    float lX = lArea.Left + (float)((lMarca.Tempo - _CameraX) / lMsPixel);
                    if (lX < lArea.Left || lX > lArea.Right)
                    {
                        continue;
                    }
                    using (Pen lCaneta = new Pen(lMarca.Cor))
                    using (SolidBrush lTexto = new SolidBrush(lMarca.Cor))
                    {
                        lCaneta.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                        g.DrawLine(lCaneta, lX, lArea.Top, lX, lArea.Bottom);
                        g.DrawString(lMarca.Texto, Font, lTexto, lX + 2, lArea.Top + Font.Height + 2);
                    }
                }
                foreach (Canal lCanal in _Canais.Values)
                {
                    DesenharCanal(g, lCanal, lArea, lMsPixel, lValorPixel, lMeioY);
                }
                g.ResetClip();

                using (Pen lBorda = new Pen(_CorLinhaBase))
                {
                    g.DrawRectangle(lBorda, lArea.Left, lArea.Top, lArea.Width - 1, lArea.Height - 1);
                }
                if (_Titulo != "")
                {
                    using (Font lFonte = new Font(Font, FontStyle.Bold))
                    using (SolidBrush lTitulo = new SolidBrush(_CorTitulo))
                    {
                        SizeF lTamanho = g.MeasureString(_Titulo, lFonte);
                        g.DrawString(_Titulo, lFonte, lTitulo, lArea.Left + (lArea.Width - lTamanho.Width) / 2f, lArea.Top + 2);
                    }
                }
                using (SolidBrush lUnidade = new SolidBrush(_CorUnidadeValor))
                {
                    g.DrawString(_Unidade, Font, lUnidade, 2, 2);
                }
                using (SolidBrush lUnidade = new SolidBrush(_CorUnidadeTempo))
                {
                    string lTexto = NomeUnidadeTempo(_Escala);
                    SizeF lTamanho = g.MeasureString(lTexto, Font);
                    g.DrawString(lTexto, Font, lUnidade, 2, lArea.Bottom + (_PainelHorizontal - lTamanho.Height) / 2f);
                }
            }
            base.OnPaint(e);
        }

        /// <summary>
        /// Linhas da grade presas a múltiplos da divisão, com os números nos painéis. Números que
        /// não cabem entre duas linhas são escritos só a cada tantas linhas.
        /// </summary>
        private void DesenharGrade(Graphics g, Rectangle Area, float MsPixel, float ValorPixel, float MeioY)
        {
            using (Pen lGrade = new Pen(_CorGrade))
            using (SolidBrush lNumeros = new SolidBrush(_CorNumeros))
            {
                float lPixelsDivisao = _TempoDivisao / MsPixel;
                double lPrimeira = Math.Ceiling(_CameraX / _TempoDivisao);
                string lExemplo = TextoTempo(_CameraX + _TempoDivisao * c_DivisoesTempo);
                int lPasso = (int)Math.Ceiling((g.MeasureString(lExemplo, Font).Width + 6f) / Math.Max(1f, lPixelsDivisao));
                for (int i = 0; i <= 1000; i++)
                {
                    double d = lPrimeira + i;
                    float lTempo = (float)(d * _TempoDivisao);
                    float lX = Area.Left + (lTempo - _CameraX) / MsPixel;
                    if (lX > Area.Right)
                    {
                        break;
                    }
                    g.DrawLine(lGrade, lX, Area.Top, lX, Area.Bottom);
                    string lTexto = TextoTempo(lTempo);
                    SizeF lTamanho = g.MeasureString(lTexto, Font);
                    if ((long)d % lPasso == 0 && lX - lTamanho.Width / 2f >= Area.Left && lX + lTamanho.Width / 2f <= Area.Right)
                    {
                        g.DrawString(lTexto, Font, lNumeros, lX - lTamanho.Width / 2f, Area.Bottom + 2);
                    }
                }

                int lDecimais = Math.Max(_DecimaisValor, DecimaisNecessarios(_ValorDivisao));
                float lPixelsValor = _ValorDivisao / ValorPixel;
                lPasso = (int)Math.Ceiling((Font.Height + 2f) / Math.Max(1f, lPixelsValor));
                float lValorBaixo = _CameraY - (Area.Bottom - MeioY) * ValorPixel;
                lPrimeira = Math.Ceiling(lValorBaixo / _ValorDivisao);
                for (int i = 0; i <= 1000; i++)
                {
                    double d = lPrimeira + i;
                    float lValor = (float)(d * _ValorDivisao);
                    float lY = MeioY - (lValor - _CameraY) / ValorPixel;
                    if (lY < Area.Top)
                    {
                        break;
                    }
                    g.DrawLine(lGrade, Area.Left, lY, Area.Right, lY);
                    if ((long)d % lPasso == 0 && lY - Font.Height / 2f >= Area.Top && lY + Font.Height / 2f <= Area.Bottom)
                    {
                        string lTexto = lValor.ToString("F" + lDecimais);
                        SizeF lTamanho = g.MeasureString(lTexto, Font);
                        g.DrawString(lTexto, Font, lNumeros, Area.Left - lTamanho.Width - 2, lY - lTamanho.Height / 2f);
                    }
                }
            }
        }

        /// <summary>
        /// Desenha os pontos visíveis do canal; com mais pontos que pixels, cada coluna de pixel
        /// leva só o menor e o maior valor dela
        /// </summary>
        private void DesenharCanal(Graphics g, Canal Canal, Rectangle Area, float MsPixel, float ValorPixel, float MeioY)
        {
            if (Canal.Quantidade < 2)
            {
                return;
            }
            float lFim = _CameraX + Area.Width * MsPixel;
            int lInicio = Math.Max(0, PrimeiroIndice(Canal, _CameraX) - 2);
            List<PointF> lPontos = new List<PointF>();
            int lColuna = int.MinValue;
            float lMenor = 0f;
            float lMaior = 0f;
            int i;
            for (i = lInicio; i < Canal.Quantidade; i += 2)
            {
                float lX = Area.Left + (Canal.Pontos[i] - _CameraX) / MsPixel;
                float lY = MeioY - (Canal.Pontos[i + 1] - _CameraY) / ValorPixel;
                lX = Math.Max(-100000f, Math.Min(100000f, lX));
                lY = Math.Max(-100000f, Math.Min(100000f, lY));
                int lNovaColuna = (int)Math.Floor(lX);
                if (lNovaColuna != lColuna)
                {
                    if (lColuna != int.MinValue)
                    {
                        FecharColuna(lPontos, lColuna, lMenor, lMaior);
                    }
                    lPontos.Add(new PointF(lX, lY));
                    lColuna = lNovaColuna;
                    lMenor = lMaior = lY;
                }
                else
                {
                    lMenor = Math.Min(lMenor, lY);
                    lMaior = Math.Max(lMaior, lY);
                }
                if (Canal.Pontos[i] > lFim)
                {
                    break;
                }
            }
            FecharColuna(lPontos, lColuna, lMenor, lMaior);

            using (Pen lCaneta = new Pen(Canal.Cor))
            using (SolidBrush lPincel = new SolidBrush(Canal.Cor))
            {
                if (_Tracado == DrawType.Dots || lPontos.Count == 1)
                {
                    foreach (PointF lPonto in lPontos)
                    {
                        g.FillRectangle(lPincel, lPonto.X - 1f, lPonto.Y - 1f, 2f, 2f);
                    }
                }
                else
                {
                    g.DrawLines(lCaneta, lPontos.ToArray());
                }
                if (_DrawLastPoint)
                {
                    float lX = Area.Left + (Canal.Pontos[Canal.Quantidade - 2] - _CameraX) / MsPixel;
                    float lY = MeioY - (Canal.Pontos[Canal.Quantidade - 1] - _CameraY) / ValorPixel;
                    if (lX >= Area.Left && lX <= Area.Right && lY >= Area.Top && lY <= Area.Bottom)
                    {
                        g.FillEllipse(lPincel, lX - 3f, lY - 3f, 6f, 6f);
                    }
                }
            }
        }

        /// <summary>
        /// Completa a coluna com o menor e o maior valor dela (o y menor fica em cima)
        /// </summary>
        private static void FecharColuna(List<PointF> Pontos, int Coluna, float Menor, float Maior)
        {
            if (Menor != Maior)
            {
                Pontos.Add(new PointF(Coluna + 0.5f, Menor));
                Pontos.Add(new PointF(Coluna + 0.5f, Maior));
            }
        }

        #endregion

        #region Auxiliares

        /// <summary>
        /// Move a câmera para o ponto novo conforme o DrawScheme (chamado dentro da trava)
        /// </summary>
        private void SeguirPonto(float Tempo, float Valor)
        {
            float lLargura = _TempoDivisao * c_DivisoesTempo;
            if (_Esquema == DrawScheme.LineLastPoint)
            {
                if (Tempo < _CameraX || Tempo >= _CameraX + lLargura)
                {
                    _CameraX = (float)(Math.Floor(Tempo / lLargura) * lLargura);
                }
                return;
            }
            if (Tempo > _CameraX + lLargura)
            {
                _CameraX = Tempo - lLargura;
            }
            else if (Tempo < _CameraX)
            {
                _CameraX = Tempo;
            }
            if (_Esquema == DrawScheme.FocusSignal && Math.Abs(Valor - _CameraY) > _ValorDivisao * c_DivisoesValor / 2f)
            {
                _CameraY = Valor;
            }
        }

        /// <summary>
        /// Índice do primeiro par com tempo maior ou igual a Tempo (os tempos vêm em ordem)
        /// </summary>
        private static int PrimeiroIndice(Canal Canal, float Tempo)
        {
            int lBaixo = 0;
            int lAlto = Canal.Quantidade / 2;
            while (lBaixo < lAlto)
            {
                int lMeio = (lBaixo + lAlto) / 2;
                if (Canal.Pontos[lMeio * 2] < Tempo)
                {
                    lBaixo = lMeio + 1;
                }
                else
                {
                    lAlto = lMeio;
                }
            }
            return lBaixo * 2;
        }

        /// <summary>
        /// Área dos traçados: o controle menos o painel de valores à esquerda e o de tempo embaixo
        /// </summary>
        private Rectangle AreaDados()
        {
            Size lTamanho = ClientSize;
            return new Rectangle(_PainelVertical, 0, Math.Max(1, lTamanho.Width - _PainelVertical), Math.Max(1, lTamanho.Height - _PainelHorizontal));
        }

        private float MilissegundosPorPixel(Rectangle Area)
        {
            return _TempoDivisao * c_DivisoesTempo / Area.Width;
        }

        private float ValorPorPixel(Rectangle Area)
        {
            return _ValorDivisao * c_DivisoesValor / Area.Height;
        }

        private static float MilissegundosPorUnidade(Scale Escala)
        {
            switch (Escala)
            {
                case Scale.Seconds:
                    return 1000f;
                case Scale.Minutes:
                    return 60000f;
                case Scale.Hours:
                    return 3600000f;
                default:
                    return 1f;
            }
        }

        private static string NomeUnidadeTempo(Scale Escala)
        {
            switch (Escala)
            {
                case Scale.MillSeconds:
                    return "ms";
                case Scale.Seconds:
                    return "s";
                case Scale.Hours:
                case Scale.UmaHoraMaisMinutosSegundosTrintaSegundos:
                    return "h:min:s";
                default:
                    return "min:s";
            }
        }

        /// <summary>
        /// Tempo em ms escrito na escala atual
        /// </summary>
        private string TextoTempo(float Tempo)
        {
            float lDivisao = _TempoDivisao / MilissegundosPorUnidade(_Escala);
            switch (_Escala)
            {
                case Scale.MillSeconds:
                case Scale.Seconds:
                    return (Tempo / MilissegundosPorUnidade(_Escala)).ToString("F" + Math.Max(_DecimaisTempo, DecimaisNecessarios(lDivisao)));
                case Scale.Hours:
                case Scale.UmaHoraMaisMinutosSegundosTrintaSegundos:
                    return TextoRelogio(Tempo, true);
                default:
                    return TextoRelogio(Tempo, false);
            }
        }

        /// <summary>
        /// h:mm:ss ou m:ss, com décimos ou centésimos de segundo quando a divisão é menor que 1 s
        /// </summary>
        private string TextoRelogio(float Tempo, bool Horas)
        {
            string lSinal = Tempo < 0 ? "-" : "";
            double lSegundos = Math.Abs((double)Tempo) / 1000.0;
            int lDecimais = Math.Max(_DecimaisTempo, DecimaisNecessarios(_TempoDivisao / 1000f));
            lSegundos = Math.Round(lSegundos, lDecimais);
            long lMinutos = (long)Math.Floor(lSegundos / 60.0);
            lSegundos -= lMinutos * 60.0;
            string lTextoSegundos = lSegundos.ToString(lDecimais > 0 ? "00." + new string('0', lDecimais) : "00");
            if (Horas)
            {
                return lSinal + (lMinutos / 60) + ":" + (lMinutos % 60).ToString("00") + ":" + lTextoSegundos;
            }
            return lSinal + lMinutos + ":" + lTextoSegundos;
        }

        /// <summary>
        /// Casas decimais que mostram a divisão sem arredondar (até 6)
        /// </summary>
        private static int DecimaisNecessarios(float Divisao)
        {
            double lValor = Math.Abs((double)Divisao);
            int lDecimais = 0;
            while (lDecimais < 6 && Math.Abs(lValor - Math.Round(lValor)) > 1e-4 * Math.Max(1.0, lValor))
            {
                lValor *= 10.0;
                lDecimais++;
            }
            return lDecimais;
        }

        #endregion
    }
}
