/*
 * One sheet of the paper form (ELSALIX_General_SLO_3.pdf).
 * The sheet itself, with no editors of its own.
 */
using System.Drawing;
using InterLayer.Certificates;
using WData;
using WData.Interfaces;

namespace Reports.VDE.IEC_HD_60364_6
{
    public class ELSALIX_General_3 : PageA4Landscape
    {
        public ELSALIX_General_3()
        {
            InitializeComponent();
            PdfPageFilePath = "ELSALIX_General_SLO_3.pdf";
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            Name = "ELSALIX_General_3";
            Size = new Size(1124, 796);
            ResumeLayout(false);
        }
    }
}
