using System;
using System.Drawing;

namespace Bom_Schematic
{
    public delegate string InfoProvider();

    public delegate void CircuitPartChangeEvent(ICircuitPartInfo sender);

    /// <summary>
    /// A part of the parts list: its reference, its place on the schematic and its info.
    /// </summary>
    public interface ICircuitPart
    {
        string Name { get; }
        Point Location { get; }
        ICircuitPartInfo Info { get; set; }
    }

    public interface ICircuitPartInfo
    {
        event CircuitPartChangeEvent ValueChanged;
        event CircuitPartChangeEvent RatingChanged;

        string Category { get; }
        string Value { get; }
        string Rating { get; }
    }

    public interface ISubCircuitParts
    {
        ICircuitPartInfo this[string partName] { get; }
    }

    /// <summary>
    /// A mouse tool of the schematic viewer; idle while no drag is under way.
    /// </summary>
    interface iInteractor : IDisposable
    {
        bool IsIdle { get; }
    }
}
