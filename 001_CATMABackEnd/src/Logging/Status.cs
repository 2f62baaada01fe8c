/*
 * Tracks the progress of one operation at a time in static state shared by all callers.
 * BeginOperation records a name and a step count and raises the start event. Each Step raises the
 * step event, and the step that reaches the count ends the operation, logs it and raises the end
 * event. Starting a new operation while one is busy only logs a debug message and then replaces
 * the old one.
 */
using CATMA_BackEnd.Common;

using System;

namespace CATMA_BackEnd.Logging
{
    public static class Status
    {
        public delegate void OperationStartEventHandler(OperationStartEventArgs e);
        public static event OperationStartEventHandler OperationStartEvent;

        public delegate void OperationStepEventHandler();
        public static event OperationStepEventHandler OperationStepEvent;

        public delegate void OperationEndEventHandler();
        public static event OperationEndEventHandler OperationEndEvent;

        private static bool operationInProgress = false;
        private static string currentOperation;
        private static int maximumValue;
        private static int currentValue;

        internal static void BeginOperation(string name, int maxValue)
        {

            if (operationInProgress)
            { 
                Logger.Debug("An operation was started while another one was still busy.");                
            }
            // With maxValue zero or less nothing is recorded or raised, so any later Step calls
            // count against an earlier operation that is still in progress, or do nothing.
            if (maxValue > 0)
            {
                Logger.Info(String.Format("Starting the operation: {0}", name));
                operationInProgress = true;
                currentOperation = name;
                maximumValue = maxValue;
                currentValue = 0;

                // The event is null when nothing has subscribed, so it is checked before it is
                // raised.
                if (OperationStartEvent != null) 
                {
                    OperationStartEvent(new OperationStartEventArgs(name, maxValue));
                }
            }
        }
        internal static void Step()
        {
            if (operationInProgress)
            {
                currentValue++;
                if (OperationStepEvent != null)
                {
                    OperationStepEvent();
                }
                // Equality, not greater-or-equal: with a maximum of 3, the third Step ends the
                // operation, and later Steps are ignored because operationInProgress is then
                // false.
                if (currentValue == maximumValue)
                {
                    EndOperation();
                }
            }
        }
        private static void EndOperation()
        {
            Logger.Info(String.Format("Operation completed: {0}", currentOperation));
            operationInProgress = false;

            if (OperationEndEvent != null)
            {
                OperationEndEvent();
            }
        }
    }
}
