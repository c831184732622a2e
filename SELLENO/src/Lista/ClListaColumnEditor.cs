/*
 * Extends the design-time collection editor so that it announces item creation and property edits
 * through static events. Because the events are static, every subscriber hears from every editor
 * instance.
 */
using System.ComponentModel.Design;
using System;
using System.Windows.Forms;

namespace Lista
{
    class clListaColumnEditor : CollectionEditor
    {
        #region Métodos

        public delegate void ItemAddedHandler(ref object sender);
        public static event ItemAddedHandler ItemAdd;

        public static event ItemAddedHandler ItemRemoved;

        public delegate void MyPropertyValueChangedEventHandler();
        public static event MyPropertyValueChangedEventHandler MyPropertyValueChanged;


        public delegate void Teste(object Objeto);
        public static event Teste OnLog;



        private Form _Editor;

        public clListaColumnEditor(Type type) : base(type)
        {
            
        }

        /// <summary>
        /// The new item is passed by reference to the ItemAdd handlers, so a handler can replace
        /// the object the editor receives. An exception thrown by a handler is not caught here and
        /// propagates out of CreateInstance.
        /// </summary>
        protected override object CreateInstance(Type itemType)
        {
            object _rI = base.CreateInstance(itemType);
            this.InvokeItemAdd(ref _rI);
            return _rI;
        }

        protected override CollectionForm CreateCollectionForm()
        {
            CollectionForm _CollectionForm = base.CreateCollectionForm();

            Form _frmCollectionForm = _CollectionForm as Form;

            _Editor = _frmCollectionForm;

            // The property grid is found by position, as the sixth control of the form's first
            // TableLayoutPanel. If the first control is not a TableLayoutPanel, or that slot holds
            // no PropertyGrid, no handler is attached.
            TableLayoutPanel _pnlTableLayoutPanel1 = _frmCollectionForm.Controls[0] as TableLayoutPanel;

            if (_pnlTableLayoutPanel1 != null && _pnlTableLayoutPanel1.Controls[5] is PropertyGrid)
            {
                PropertyGrid _pgPropertyGrid1 = _pnlTableLayoutPanel1.Controls[5] as PropertyGrid;
                _pgPropertyGrid1.PropertyValueChanged += new PropertyValueChangedEventHandler(propertyGrid_PropertyValueChanged);
            }

            return _CollectionForm;
        }

        private void InvokeItemAdd(ref object Item)
        {
            if (clListaColumnEditor.ItemAdd != null)
                clListaColumnEditor.ItemAdd(ref Item);
        }

        private void InvokeItemRemoved(ref object Item)
        {
            // Unlike InvokeItemAdd, this method and InvokeOnLog swallow any exception thrown by a
            // handler.
            try
            {
                if (clListaColumnEditor.ItemRemoved != null)
                    clListaColumnEditor.ItemRemoved(ref Item);
            }
            catch
            { }
        }

        private void InvokeOnLog(object Objeto)
        {
            try
            {
                if (clListaColumnEditor.OnLog != null)
                    clListaColumnEditor.OnLog(Objeto);
            }
            catch 
            { }
        }

        /// <summary>
        /// Forwards every property edit in the grid as a parameterless event, so subscribers learn
        /// only that something changed.
        /// </summary>
        void propertyGrid_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
        {
            if (clListaColumnEditor.MyPropertyValueChanged != null)
                clListaColumnEditor.MyPropertyValueChanged();
        }

        #endregion

    }
}
