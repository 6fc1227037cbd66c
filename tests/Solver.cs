/*
 * Flattens the grid row by row into bytes and searches from it until every tile v sits at index v
 * - 1, which leaves the blank in the last cell. States are keyed by their Base64 text; cost holds
 * the best known move count and parent the previous state and the tapped index, walked back to
 * list the taps. The queue is ordered by moves plus three times the summed Manhattan distances,
 * which steers it to a solution quickly without promising the shortest one.
 */
using System;
using System.Collections.Generic;

namespace TPuzzleTests
{
    /// <summary>A small weighted A* search over the board the screen shows; it returns the cells to tap.</summary>
    public static class Solver
    {
        public static List<(int row, int col)> Solve(int[,] grid)
        {
            int n = grid.GetLength(0);
            var start = new byte[n * n];
            for (int i = 0; i < n * n; i++) start[i] = (byte)grid[i / n, i % n];
            int H(byte[] s)
            {
                int h = 0;
                for (int i = 0; i < s.Length; i++)
                    if (s[i] != 0) h += Math.Abs(i / n - (s[i] - 1) / n) + Math.Abs(i % n - (s[i] - 1) % n);
                return h;
            }
            var parent = new Dictionary<string, (string from, int tapped)>();
            var cost = new Dictionary<string, int>();
            var open = new PriorityQueue<byte[], int>();
            string key = Convert.ToBase64String(start);
            parent[key] = (null, -1);
            cost[key] = 0;
            open.Enqueue(start, 3 * H(start));
            while (open.Count > 0)
            {
                var s = open.Dequeue();
                string k = Convert.ToBase64String(s);
                if (H(s) == 0)
                {
                    var taps = new List<(int, int)>();
                    // Walking from the goal back to the start and inserting each tap at the front
                    // gives the taps in play order.
                    for (var p = parent[k]; p.from != null; p = parent[p.from])
                        taps.Insert(0, (p.tapped / n, p.tapped % n));
                    return taps;
                }
                int blank = Array.IndexOf(s, (byte)0);
                foreach (int d in new[] { -n, n, -1, 1 })
                {
                    int t = blank + d;
                    // Steps of -1 or 1 that would wrap into another row are skipped; for n = 4, a
                    // blank at index 3 cannot take index 4.
                    if (t < 0 || t >= s.Length || (Math.Abs(d) == 1 && t / n != blank / n)) continue;
                    var next = (byte[])s.Clone();
                    // The tile at t slides into the blank, so t is the cell that was tapped.
                    next[blank] = next[t];
                    next[t] = 0;
                    string nk = Convert.ToBase64String(next);
                    // A state already reached in as many moves or fewer is not queued again; a
                    // cheaper path replaces its cost and parent.
                    if (cost.TryGetValue(nk, out int c) && c <= cost[k] + 1) continue;
                    cost[nk] = cost[k] + 1;
                    parent[nk] = (k, t);
                    open.Enqueue(next, cost[nk] + 3 * H(next));
                }
            }
            // The queue runs empty only when no reachable state is solved.
            throw new InvalidOperationException("the board cannot be solved");
        }
    }
}
