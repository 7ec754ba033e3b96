namespace Pop_Drop.Enum
{
    /// <summary>
    /// A candidate tile: the cell (X, Y) and its colour ID.
    /// </summary>
    class TmpEnum
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int ID { get; set; }
        public TmpEnum(int x, int y, int id)
        {
            X = x;
            Y = y;
            ID = id;
        }
    }
}
