namespace DrawToolsLib
{
    /// <summary>
    /// Visited flags of a graph walk, indexed by list or object id.
    /// </summary>
    public class TVisitMarks
    {
        bool[] visited = new bool[0];

        public TVisitMarks()
        {
        }

        /// <summary>
        /// Clears all marks and sizes the marks for ids 0 to n - 1.
        /// </summary>
        public void Reset(int n)
        {
            visited = new bool[n];
        }

        public bool GetVisited(int id)
        {
            return visited[id];
        }

        public void SetVisited(int id)
        {
            visited[id] = true;
        }
    }
}
