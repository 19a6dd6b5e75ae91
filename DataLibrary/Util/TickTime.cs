/*
 * Measures an interval in milliseconds by recording Environment.TickCount at Start and Stop.
 * ToString prints the name and the elapsed time separated by a tab.
 */
using System;

namespace DataLibrary.Util
{
    public class TickTime
    {
        private string name;

        private int start;

        private int stop;

        private bool stopped;

        public TickTime(string name)
        {
            this.name = name;
        }

        public string Name
        {
            get { return name; }
        }

        public int ElapsedMilliseconds
        {
            get
            {
                // Until Stop is called after Start, the live count is used. For example, with
                // start at 1000 and no Stop, the result is TickCount - 1000.
                if (stopped && stop >= start)
                {
                    return stop - start;
                }
                
                // 0x7fffffff から 0x0 へもどる一周の場合。
                return Environment.TickCount - start;
            }
        }

        public void Start()
        {
            start = Environment.TickCount;
            stopped = false;
        }

        public void Stop()
        {
            stop = Environment.TickCount;
            stopped = true;
        }

        public override string ToString()
        {
            return String.Format("{0}:\t{1}", name, this.ElapsedMilliseconds);
        }
    }
}
