namespace TAWorkbook
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    sealed partial class Globals
    {
        private static ThisWorkbook _ThisWorkbook;
        private static Sheet1 _Sheet1;
        private static Sheet2 _Sheet2;
        private static Sheet3 _Sheet3;
        private static Sheet4 _Sheet4;
        private static Sheet5 _Sheet5;
        private static Sheet6 _Sheet6;
        private static Sheet7 _Sheet7;
        private static Sheet8 _Sheet8;
        private static Sheet9 _Sheet9;
        private static global::Microsoft.Office.Tools.Excel.Factory _factory;
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        internal static Sheet1 Sheet1
        {
            get
            {
                return _Sheet1;
            }
            set
            {
                if ((_Sheet1 == null))
                {
                    _Sheet1 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static Sheet2 Sheet2
        {
            get
            {
                return _Sheet2;
            }
            set
            {
                if ((_Sheet2 == null))
                {
                    _Sheet2 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static Sheet3 Sheet3
        {
            get
            {
                return _Sheet3;
            }
            set
            {
                if ((_Sheet3 == null))
                {
                    _Sheet3 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static Sheet4 Sheet4
        {
            get
            {
                return _Sheet4;
            }
            set
            {
                if ((_Sheet4 == null))
                {
                    _Sheet4 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static Sheet5 Sheet5
        {
            get
            {
                return _Sheet5;
            }
            set
            {
                if ((_Sheet5 == null))
                {
                    _Sheet5 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static Sheet6 Sheet6
        {
            get
            {
                return _Sheet6;
            }
            set
            {
                if ((_Sheet6 == null))
                {
                    _Sheet6 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static Sheet7 Sheet7
        {
            get
            {
                return _Sheet7;
            }
            set
            {
                if ((_Sheet7 == null))
                {
                    _Sheet7 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static Sheet8 Sheet8
        {
            get
            {
                return _Sheet8;
            }
            set
            {
                if ((_Sheet8 == null))
                {
                    _Sheet8 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        internal static Sheet9 Sheet9
        {
            get
            {
                return _Sheet9;
            }
            set
            {
                if ((_Sheet9 == null))
                {
                    _Sheet9 = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }

        private Globals()
        {
        }
        
        internal static ThisWorkbook ThisWorkbook
        {
            get
            {
                return _ThisWorkbook;
            }
            set
            {
                if ((_ThisWorkbook == null))
                {
                    _ThisWorkbook = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static Microsoft.Office.Tools.Excel.Factory Factory
        {
            get
            {
                return _factory;
            }
            set
            {
                if ((_factory == null))
                {
                    _factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((_ThisRibbonCollection == null))
                {
                    _ThisRibbonCollection = new ThisRibbonCollection(_factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
    }

    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    internal sealed partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ThisRibbonCollection(global::Microsoft.Office.Tools.Ribbon.RibbonFactory factory) :
                base(factory)
        {
        }
    }
}
