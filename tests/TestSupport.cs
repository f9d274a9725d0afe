using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using PinSetup;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PinSetup2.Tests
{
    /// <summary>
    /// Answers the modal dialogs that open while it lives: a WinForms timer of the test's thread ticks
    /// inside their modal loops.  Message boxes are closed and their texts kept; other dialogs go to the answer.
    /// </summary>
    sealed class Dialogs : IDisposable
    {
        public readonly List<string> Messages = new List<string>();
        private readonly List<Form> m_Seen = new List<Form>();
        private readonly Timer m_Timer = new Timer();
        private readonly Action<Form> m_Answer;

        public Dialogs(Action<Form> answer = null)
        {
            m_Answer = answer ?? (f => f.Close());
            m_Timer.Interval = 20;
            m_Timer.Tick += OnTick;
            m_Timer.Start();
        }

        private void OnTick(object sender, EventArgs e)
        {
            foreach (Form oForm in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (!oForm.Modal || !oForm.Visible || m_Seen.Contains(oForm))
                {
                    continue;
                }
                m_Seen.Add(oForm);
                FieldInfo oText = oForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                if (oText != null)
                {
                    Messages.Add((string)oText.GetValue(oForm));
                    oForm.Close();
                }
                else
                {
                    m_Answer(oForm);
                }
            }
        }

        public void Dispose()
        {
            m_Timer.Dispose();
        }
    }

    static class App
    {
        /// <summary>
        /// Starts the program's main window as Main does, answering the device choice and the IO power dialog
        /// (voltage index per supply, by default the first voltage of each).
        /// </summary>
        public static Form1 Start(string sDevice = "DEV_A", int[] Voltages = null, bool bInternalTestMode = false)
        {
            FreeDroppedObjects();
            using (new Dialogs(f => AnswerStartDialog(f, sDevice, Voltages ?? new[] { 0, 0 })))
            {
                Form1 oForm = new Form1(bInternalTestMode);
                FreeDroppedObjects();
                return oForm;
            }
        }

        /// <summary>
        /// Runs the finalizers of the fonts that earlier tests and the start dialogs dropped while this thread waits:
        /// Mono's libgdiplus can corrupt its heap (a double free) when the finalizer thread frees a font while
        /// this thread draws.
        /// </summary>
        private static void FreeDroppedObjects()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        public static void AnswerStartDialog(Form oForm, string sDevice, int[] Voltages)
        {
            FormDeviceType oDeviceForm = oForm as FormDeviceType;
            if (oDeviceForm != null)
            {
                oDeviceForm.GetListBox().SelectedItem = sDevice;
                oDeviceForm.buttonOK.PerformClick();
            }
            FormIoPower oPowerForm = oForm as FormIoPower;
            if (oPowerForm != null)
            {
                for (int i = 0; i < Voltages.Length; i++)
                {
                    if (oPowerForm.GetVoltageCombo(i).Visible)
                    {
                        oPowerForm.GetVoltageCombo(i).SelectedIndex = Voltages[i];
                    }
                }
                Click(oPowerForm, "buttonOK");
            }
        }

        public static void Click(Form oForm, string sButton)
        {
            ((Button)oForm.Controls.Find(sButton, true)[0]).PerformClick();
        }

        public static T Get<T>(object o, string sField)
        {
            return (T)o.GetType().GetField(sField, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        public static object Call(object o, string sMethod, params object[] Args)
        {
            try
            {
                return o.GetType().GetMethod(sMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(o, Args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static CPad Pad(Form1 oForm, string sPadName)
        {
            return Get<ArrayList>(oForm, "m_Pads").Cast<CPad>().Single(p => p.PadName == sPadName);
        }

        public static CInterface Interface(Form1 oForm, string sName)
        {
            return Get<ArrayList>(oForm, "m_Interfaces").Cast<CInterface>().Single(i => i.Name == sName);
        }

        public static DataGridView Grid(Form1 oForm)
        {
            return Get<DataGridView>(oForm, "dataGridView1");
        }

        /// <summary>Selects cells (row, column pairs) as a user's drag does, then raises the grid's SelectionChanged.</summary>
        public static void Select(DataGridView oGrid, params int[] RowsAndColumns)
        {
            oGrid.ClearSelection();
            for (int i = 0; i < RowsAndColumns.Length; i += 2)
            {
                oGrid.Rows[RowsAndColumns[i]].Cells[RowsAndColumns[i + 1]].Selected = true;
            }
            Call(oGrid, "OnSelectionChanged", EventArgs.Empty);
        }

        /// <summary>Double-clicks the main grid cell of a pad's mux mode, as the grid's event does.</summary>
        public static void DoubleClick(Form1 oForm, string sPadName, int Mode)
        {
            Call(oForm, "OnMainDataGridViewDoubleClick", Grid(oForm), new DataGridViewCellEventArgs(Mode + 3, Pad(oForm, sPadName).PadIndex));
        }
    }
}
