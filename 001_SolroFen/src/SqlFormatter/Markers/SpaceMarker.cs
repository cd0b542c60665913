namespace SolroFen.SqlFormatter.Markers
{
    /// <summary>
    /// Asks for a kind of space in front of the token at its location; see Space.Combine for how markers and the
    /// written white space meet.
    /// </summary>
    public class SpaceMarker
    {
        public SpaceMarker(SpaceKind kind, SpacePriority priority)
        {
            Kind = kind;
            Priority = priority;
        }

        public SpaceKind Kind { get; }

        public SpacePriority Priority { get; }

        public override string ToString() => Kind + "/" + Priority;
    }
}
