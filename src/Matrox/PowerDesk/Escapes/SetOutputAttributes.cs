/*
 * Builds and sends a request that changes attributes of one output on a display. The constructor
 * allocates the escape blocks and stores the output index. Each attribute setter writes its value
 * into the input block and appends its ID once to the block's ID list, counting it in both
 * m_iSetAttributesIndex and ulAttributeCount. Test and Apply send the same block with the test
 * flag set or cleared, and either can be called repeatedly. After a call, CompletionTasks copies
 * the driver's completed tasks out of the reply.
 */
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Matrox.PowerDesk.Escapes
{
    public partial class SetOutputAttributes
    {
        /// <summary>
        /// Counts the IDs added to alAttributeIDs so far. It is both the next free slot and the
        /// count the driver's lAppliedAttributes must match for success.
        /// </summary>
        private int m_iSetAttributesIndex;
        private Escape mpoEscape;
        private unsafe SetOutputAttributesIn* mpoIn;
        private unsafe SetOutputAttributesOut* mpoOut;

        public unsafe SetOutputAttributes(string psAttachedDisplayName, int iOutputIndex)
        {
            this.mpoEscape = new Escape(psAttachedDisplayName);
            Escape.Allocate(262159, out this.mpoIn, out this.mpoOut);
            this.mpoIn->ulOutputIndex = iOutputIndex;
        }

        /// <summary>
        /// Sends the attributes set so far, with the test flag set or cleared. Success means the
        /// driver applied every attribute of the list.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool CallDriver([MarshalAs(UnmanagedType.U1)] bool bTest)
        {
            this.mpoIn->fTest = bTest ? 1 : 0;
            this.mpoEscape.Call((BasicEscapeIn*)this.mpoIn, (BasicEscapeOut*)this.mpoOut);
            // For example, after TVStandard is set once the index is 1, so the call succeeds only
            // when the driver reports exactly 1 applied attribute.
            return this.m_iSetAttributesIndex == this.mpoOut->lAppliedAttributes;
        }
        [return: MarshalAs(UnmanagedType.U1)]
        public bool Apply()
        {
            return this.CallDriver(false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool Test()
        {
            return this.CallDriver(true);
        }

        /// <summary>
        /// Stores the standard in the input block and records OUTPUTATTRIBUTEID_TVSTANDARD in the ID
        /// list the first time it is set.
        /// </summary>
        public unsafe int TVStandard
        {
            set
            {
                this.mpoIn->iTVStandard = value;
                // Setting the standard twice leaves only one entry for it in the list.
                if (!this.IsAttributeAlreadySpecified(DeviceAttributeID.OUTPUTATTRIBUTEID_TVSTANDARD))
                {
                    this.mpoIn->alAttributeIDs[this.m_iSetAttributesIndex] = DeviceAttributeID.OUTPUTATTRIBUTEID_TVSTANDARD;
                    this.m_iSetAttributesIndex = this.m_iSetAttributesIndex + 1;
                    this.mpoIn->ulAttributeCount = this.mpoIn->ulAttributeCount + 1;
                }
            }
        }

        public unsafe Array CompletionTasks
        {
            get
            {
                gcDrvCompletionTask oCompletionTask;
                ArrayList oCompletionTasksList = new ArrayList();
                // The reply holds a fixed array of 0x400 task slots starting at aoCompletedTasks;
                // every slot is scanned and those with lTaskID 0 are left out, so the result may
                // be shorter than 0x400 or empty.
                DrvCompletionTask* poTasks = &this.mpoOut->aoCompletedTasks;
                int iTask = 0;
                do
                {
                    if (poTasks[iTask].lTaskID != 0)
                    {
                        oCompletionTask = new gcDrvCompletionTask();
                        oCompletionTask.lTaskID = poTasks[iTask].lTaskID;
                        // Each field is copied one by one into the new gcDrvCompletionTask instead
                        // of keeping pointers into the reply.
                        oCompletionTask.poTaskInfo.ulOutputIndex = poTasks[iTask].poTaskInfo.ulOutputIndex;
                        oCompletionTask.poTaskInfo.poChange.ulOutputIndex = poTasks[iTask].poTaskInfo.poChange.ulOutputIndex;
                        oCompletionTask.poTaskInfo.poChange.poMode.iDisplayWidth = poTasks[iTask].poTaskInfo.poChange.poMode.iDisplayWidth;
                        oCompletionTask.poTaskInfo.poChange.poMode.iDisplayHeight = poTasks[iTask].poTaskInfo.poChange.poMode.iDisplayHeight;
                        oCompletionTask.poTaskInfo.poChange.poMode.iPixelDepth = poTasks[iTask].poTaskInfo.poChange.poMode.iPixelDepth;
                        oCompletionTask.poTaskInfo.poChange.poMode.iRefreshRate = poTasks[iTask].poTaskInfo.poChange.poMode.iRefreshRate;
                        oCompletionTasksList.Add(oCompletionTask);
                    }
                    iTask++;
                }
                while (iTask < 0x400);
                return oCompletionTasksList.ToArray(typeof(gcDrvCompletionTask));
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool IsAttributeAlreadySpecified(int lAttributeID)
        {
            bool fAlreadySpecified = false;
            int i = 0;
            // Scans up to all 0x20 slots of the ID list and stops at the first match.
            while ((i < 0x20) && !fAlreadySpecified)
            {
                fAlreadySpecified = this.mpoIn->alAttributeIDs[i] == lAttributeID;
                i++;
            }
            return fAlreadySpecified;
        }

    }
}
