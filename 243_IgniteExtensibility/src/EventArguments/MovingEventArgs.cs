/*
 * Carries the target window, an offset vector and a moving-enabled flag for move events; all three
 * are set once in the constructor and cannot be changed from outside.
 */
using System;
using System.Windows;

namespace Ignite.Extensibility.EventArguments
{
    public class MovingEventArgs : EventArgs
    {
        public bool IsMovingEnabled { get; private set; }
        public Window TargetWindow { get; private set; }
        public Vector Offset { get; private set; }

        public MovingEventArgs(Window target, Vector offset, bool isMovingEnabled)
        {
            TargetWindow = target;
            Offset = offset;
            IsMovingEnabled = isMovingEnabled;
        }
    }
}
