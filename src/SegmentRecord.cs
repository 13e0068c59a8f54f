/// <summary>
/// Holds one segment entry: an id, parallel offset, length and flag arrays, a level and a label,
/// storing the array references as given.
/// </summary>
sealed class SegmentRecord
{
    public int id;
    public int[] offsets, lengths, flags;
    public int level;
    public string label;

    public SegmentRecord(int id, int[] offsets, int[] lengths, int[] flags, int level, string label)
    {
        this.id = id;
        this.offsets = offsets;
        this.lengths = lengths;
        this.flags = flags;
        this.level = level;
        this.label = label;
    }
}
