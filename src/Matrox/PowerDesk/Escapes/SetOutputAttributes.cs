using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Matrox.PowerDesk.Escapes
{
    public partial class SetOutputAttributes
    {
        /// <summary>
        /// Count of attribute IDs written into alAttributeIDs so far; it is the next free slot in
        /// that list.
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
        /// Stores the standard in the input block and records attribute ID 1 in the ID list the
        /// first time it is set.
        /// </summary>
        public unsafe int TVStandard
        {
            set
            {
                this.mpoIn->iTVStandard = value;
                // Setting the standard twice leaves only one ID 1 entry in the list.
                if (!this.IsAttributeAlreadySpecified(1))
                {
                    this.mpoIn->alAttributeIDs[this.m_iSetAttributesIndex] = 1;
                    this.m_iSetAttributesIndex = this.m_iSetAttributesIndex + 1;
                    this.mpoIn->ulAttributeCount = (int)((uint)(this.mpoIn->ulAttributeCount + 1));
                }
            }
        }

        /// <summary>
        /// Copies each used completion slot out of the driver's output block into managed objects.
        /// It returns an empty array when no slot is used.
        /// </summary>
        public unsafe Array CompletionTasks
        {
            get
            {
                int num;
                gcDrvCompletionTask task;
                ArrayList list = new ArrayList();
                DrvCompletionTask* poTasks = &this.mpoOut->aoCompletedTasks;
                num = 0;
                do
                {
                    // A task ID of 0 marks an unused slot, so it is skipped rather than copied.
                    if (poTasks[num].lTaskID != 0)
                    {
                        task = new gcDrvCompletionTask();
                        task.lTaskID = poTasks[num].lTaskID;
                        task.poTaskInfo.ulOutputIndex = poTasks[num].poTaskInfo.ulOutputIndex;
                        task.poTaskInfo.poChange.ulOutputIndex = poTasks[num].poTaskInfo.poChange.ulOutputIndex;
                        task.poTaskInfo.poChange.poMode.iDisplayWidth = poTasks[num].poTaskInfo.poChange.poMode.iDisplayWidth;
                        task.poTaskInfo.poChange.poMode.iDisplayHeight = poTasks[num].poTaskInfo.poChange.poMode.iDisplayHeight;
                        task.poTaskInfo.poChange.poMode.iPixelDepth = poTasks[num].poTaskInfo.poChange.poMode.iPixelDepth;
                        task.poTaskInfo.poChange.poMode.iRefreshRate = poTasks[num].poTaskInfo.poChange.poMode.iRefreshRate;
                        list.Add(task);
                    }
                    num++;
                }
                while (num < 0x400);
                return list.ToArray(typeof(gcDrvCompletionTask));
            }
        }

        /// <summary>
        /// Linear search over the 0x20 (32) ID slots. It stops at the first match.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        private unsafe bool IsAttributeAlreadySpecified(int lAttributeID)
        {
            int num;
            bool flag = false;
            num = 0;
            while ((num < 0x20) && !flag)
            {
                flag = this.mpoIn->alAttributeIDs[num] == lAttributeID;
                num++;
            }
            return flag;
        }

    }
}
