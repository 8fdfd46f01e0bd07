// Stand-in for Grasshopper (Rhino's visual scripting host), written for this project from the
// plug-in's calls: the document that holds components and runs solutions, now or scheduled, one at a
// time, with a host-side wait until it is idle.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Grasshopper.Kernel
{
    public class GH_Document
    {
        private readonly object solutionLock = new object();
        private readonly List<IGH_DocumentObject> objects = new List<IGH_DocumentObject>();
        private Thread solvingThread;
        private int scheduled;
        private int running;

        public IList<IGH_DocumentObject> Objects
        {
            get
            {
                lock (objects)
                    return objects.ToList().AsReadOnly();
            }
        }

        // Host side: no solution is running or scheduled.
        public bool IsIdle => Volatile.Read(ref scheduled) == 0 && Volatile.Read(ref running) == 0;

        // Adds a component (expired, so the next solution solves it); update solves now.
        public bool AddObject(IGH_DocumentObject obj, bool update)
        {
            if (!(obj is GH_Component component))
                throw new ArgumentException("This document holds components only", nameof(obj));
            lock (objects)
            {
                if (component.Document != null)
                    return false;
                component.Document = this;
                objects.Add(component);
            }
            component.AddedToDocument(this);
            component.ExpireSolution(false);
            if (update)
                NewSolution(false);
            return true;
        }

        // Solves every expired component, each after the components wired into it (which brings what
        // is downstream of a re-solved component up to date in the same solution). One solution
        // runs at a time; one asked for from inside a solution is scheduled instead.
        public void NewSolution(bool expireAllObjects)
        {
            Interlocked.Increment(ref running);
            try
            {
                lock (solutionLock)
                {
                    if (solvingThread == Thread.CurrentThread)
                    {
                        ScheduleSolution(1);
                        return;
                    }
                    solvingThread = Thread.CurrentThread;
                    try
                    {
                        var components = Objects.OfType<GH_Component>().ToList();
                        if (expireAllObjects)
                            components.ForEach(c => c.ExpireSolution(false));
                        var done = new HashSet<GH_Component>();
                        foreach (var component in components)
                            Solve(component, done);
                    }
                    finally
                    {
                        solvingThread = null;
                    }
                }
            }
            finally
            {
                Interlocked.Decrement(ref running);
            }
        }

        internal static void Solve(GH_Component component, HashSet<GH_Component> done)
        {
            if (!done.Add(component))
                return;
            foreach (var upstream in component.Params.Input.SelectMany(p => p.Sources).Select(s => s.Owner))
            {
                if (upstream != null)
                    Solve(upstream, done);
            }
            if (component.Expired)
                component.ComputeData();
        }

        // A solution of what is expired after delay milliseconds (one pending at a time).
        public void ScheduleSolution(int delay)
        {
            if (Interlocked.CompareExchange(ref scheduled, 1, 0) != 0)
                return;
            Task.Delay(Math.Max(0, delay)).ContinueWith(_ =>
            {
                Interlocked.Increment(ref running);
                Interlocked.Exchange(ref scheduled, 0);
                try
                {
                    NewSolution(false);
                }
                finally
                {
                    Interlocked.Decrement(ref running);
                }
            }, TaskScheduler.Default);
        }

        // Host side: waits until no solution is running or scheduled and no work that a
        // UI-thread call started (such as the sign-in, which schedules a solution when it ends)
        // is still running; false on timeout.
        public bool WaitUntilIdle(int timeoutMs = 60000)
        {
            var clock = Stopwatch.StartNew();
            while (!IsIdle || Rhino.RhinoApp.IsUiBusy)
            {
                if (clock.ElapsedMilliseconds > timeoutMs)
                    return false;
                Thread.Sleep(5);
            }
            return true;
        }
    }
}
