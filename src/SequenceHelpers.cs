/*
 * Yields a fixed sequence of seven ints through one class that acts as both the enumerable and its
 * enumerator. Five elements are constants, and the second and sixth are Seed XORed with constants.
 * GetEnumerator copies SeedSource into the Seed of the enumerator it returns, so SeedSource must
 * be set before that call. The state field drives MoveNext: -2 marks an enumerable not yet
 * enumerated, 0 through 7 mark the next step, and -1 marks a running or finished enumerator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Threading;

internal static class SequenceHelpers
{
    internal sealed class HashSequenceEnumerator : IEnumerable<int>, IEnumerator<int>, IEnumerator, IEnumerable, IDisposable
    {
        /// <summary>
        /// Holds the value produced by the last MoveNext, returned by both Current properties.
        /// </summary>
        private int current;
        private int state;
        /// <summary>
        /// Lets GetEnumerator hand this same object back only to the thread that created it.
        /// </summary>
        private int initialThreadId;
        public int Seed;
        public int SeedSource;

        [DebuggerHidden]
        public HashSequenceEnumerator(int initialState)
        {
            state = initialState;
            initialThreadId = Thread.CurrentThread.ManagedThreadId;
        }

        [DebuggerHidden]
        IEnumerator<int> IEnumerable<int>.GetEnumerator()
        {
            HashSequenceEnumerator enumerator;
            // Reuse happens only on the first call from the creating thread while state is still
            // -2. Any other call gets a fresh instance starting at state 0, so separate
            // enumerations never share a position.
            if (Thread.CurrentThread.ManagedThreadId == initialThreadId && state == -2)
            {
                state = 0;
                enumerator = this;
            }
            else
            {
                enumerator = new HashSequenceEnumerator(0);
            }

            checked
            {
                // Seed is fixed here, so later changes to SeedSource do not affect an enumerator
                // already handed out.
                enumerator.Seed = SeedSource;
            }
            return enumerator;
        }

        [DebuggerHidden]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<int>)this).GetEnumerator();
        }

        bool IEnumerator.MoveNext()
        {
            switch (state)
            {
                // Each case sets state to -1 while it runs, then stores the next case number
                // before returning true.
                case 0:
                    state = -1;
                    checked
                    {
                        current = 178241477;
                    }
                    state = 1;
                    return true;
                case 1:
                    state = -1;
                    checked
                    {
                        // Example: with Seed 0 this element equals 1341061275, because XOR with
                        // zero leaves a value unchanged.
                        current = Seed ^ 1341061275;
                    }
                    state = 2;
                    return true;
                case 2:
                    state = -1;
                    checked
                    {
                        current = -1491416799;
                    }
                    state = 3;
                    return true;
                case 3:
                    state = -1;
                    checked
                    {
                        current = -1947506811;
                    }
                    state = 4;
                    return true;
                case 4:
                    state = -1;
                    checked
                    {
                        current = 1987251388;
                    }
                    state = 5;
                    return true;
                case 5:
                    state = -1;
                    checked
                    {
                        current = Seed ^ 317748716;
                    }
                    state = 6;
                    return true;
                case 6:
                    state = -1;
                    checked
                    {
                        current = -2067815156;
                    }
                    state = 7;
                    return true;
                // State 7 ends the sequence with false, and later calls also return false because
                // -1 matches no case.
                case 7:
                    state = -1;
                    break;
            }
            return false;
        }

        int IEnumerator<int>.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }

        [DebuggerHidden]
        void IEnumerator.Reset()
        {
            // Restarting needs a new GetEnumerator call instead.
            throw new NotSupportedException();
        }

        void IDisposable.Dispose()
        {
        }

        object IEnumerator.Current
        {
            [DebuggerHidden]
            get
            {
                return current;
            }
        }
    }
}
