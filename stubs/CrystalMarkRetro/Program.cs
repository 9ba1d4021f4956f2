// Stand-in for CrystalMark Retro, the benchmark program of another maker that Tools > Run Benchmark
// starts from "CrystalMark Retro\CrystalMarkRetro64.exe" in the exe folder. It runs no benchmark:
// it shows one window saying that the benchmark is not available here.
using System;
using System.Windows.Forms;

namespace CrystalMarkRetro
{
  static class Program
  {
    [STAThread]
    static void Main()
    {
      Application.EnableVisualStyles();
      Form BenchmarkF = new Form();
      BenchmarkF.Text = "CrystalMark Retro";
      BenchmarkF.Controls.Add(new Label { Text = "The CrystalMark Retro benchmark is not available here.", Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
      Application.Run(BenchmarkF);
    }
  }
}
