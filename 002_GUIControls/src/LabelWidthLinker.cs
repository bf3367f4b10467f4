/*
 * Keeps a set of MultilineLabeledField controls at a common label width. Whenever a linked control
 * loads or resizes, the largest LabelWidthOverride among them is written back to all of them. A
 * flag suppresses the handler during these writes, so any events they raise are ignored.
 */
using System;
using System.Collections.Generic;

namespace GUI_Controls
{
    public class LabelWidthLinker
    {
        private List<MultilineLabeledField> controls = new List<MultilineLabeledField>();
        private bool blnIgnoreEvents = false;


        public void Link(MultilineLabeledField control)
        {
            this.controls.Add(control);
            control.Resize += control_Resize;
            control.Load += control_Resize;
        }

        /// <summary>
        /// Clears every override to -1 with events suppressed, then syncs once. The sync's maximum
        /// starts at 0, so it never assigns a negative width.
        /// </summary>
        public void Reset()
        {
            this.blnIgnoreEvents = true;
            foreach (MultilineLabeledField control in this.controls)
            {
                control.LabelWidthOverride = -1;

            }
            this.blnIgnoreEvents = false;
            this.control_Resize(null, null);
        }

        private void control_Resize(object sender, EventArgs e)
        {
            if (!this.blnIgnoreEvents)
            {
                this.blnIgnoreEvents = true;

                int intMaxWidth = 0;
                foreach (MultilineLabeledField control in this.controls)
                {
                    intMaxWidth = Math.Max(control.LabelWidthOverride, intMaxWidth);
                }
                foreach (MultilineLabeledField control in this.controls)
                {
                    control.LabelWidthOverride = intMaxWidth;
                }

                this.blnIgnoreEvents = false;
            }

        }
    }
}
