/*
 * Serializable integer x/y coordinate pair; both constructors set initialized, and one also sets
 * the coordinates.
 */
using UnityEngine;

[System.Serializable]
public class tile_class{
    public tile_class()
    {
        initialized = true;
    }

    public tile_class(int x1, int y1)
    {
        initialized = true;
        x = x1;
        y = y1;
    }
    
/// <summary>
/// Zeroes only the coordinates; initialized keeps its value.
/// </summary>
public virtual void reset(){ 
	x=0;
	y=0;
	} 
    public int x;
public int y;
private bool initialized;
}
