/*
 * Immutable position record built from a 3D point, a 2D point or a zone; each constructor sets one
 * of them and leaves the others at zero or ZoneTypes.None.
 */
using UnityEngine;

public class Location
{
    public enum ZoneTypes{A,B,C,None};


    Vector3 worldCord3D;
    Vector2 worldCord2D;
    ZoneTypes zone;

    public Location(Vector3 cord3d)
    {
        this.worldCord3D = cord3d;
        this.worldCord2D = Vector2.zero;
        this.zone = ZoneTypes.None;
    }

    public Location(Vector2 cords2D)
    {
        this.worldCord3D = Vector3.zero;
        this.worldCord2D = cords2D;
        this.zone = ZoneTypes.None;
    }
    public Location(ZoneTypes zone)
    {
        this.worldCord3D = Vector3.zero;
        // Vector3.zero converts implicitly to Vector2, dropping z.
        this.worldCord2D = Vector3.zero;
        this.zone = zone;
    }

    public Vector3 WorldCord3D {  get { return this.worldCord3D; } }
    public Vector2 WorldCord2D { get { return this.worldCord2D; } }
    public ZoneTypes Zone { get {  return this.zone;} }

}
