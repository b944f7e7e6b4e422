/// <summary>
/// An internal class that declares no fields, methods or other members.
/// </summary>
internal class EmptyMarker
{
}
