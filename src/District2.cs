namespace Timer
{
    /// <summary>
    /// Plain holder of six values, each set by the constructor and later readable or writable
    /// through a property that reads or writes its field directly.
    /// </summary>
    class District2
    {
        string label;
        int code;
        int start;
        int end;
        int limit;
        float weight;

        public string Label
        {
            get { return label; }
            set { label = value; }
        }

        public int Code
        {
            get { return code; }
            set { code = value; }
        }

        public int Start
        {
            get { return start; }
            set { start = value; }
        }

        public int End
        {
            get { return end; }
            set { end = value; }
        }

        public int Limit
        {
            get { return limit; }
            set { limit = value; }
        }

        public float Weight
        {
            get { return weight; }
            set { weight = value; }
        }

        /// <summary>
        /// Copies each argument into its field unchanged, with no check that start is at most end,
        /// that limit is positive or that label is non-null, so callers keep any such rule
        /// themselves.
        /// </summary>
        public District2(string label, int code, int start, int end, int limit, float weight)
        {
            this.label = label;
            this.code = code;
            this.start = start;
            this.end = end;
            this.limit = limit;
            this.weight = weight;
        }
    }
}
