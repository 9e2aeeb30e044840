/*
 * Names the Unity layer indices the game uses, each paired with a one-bit mask for APIs that take
 * a layer mask. For example, GROUND is 11, so GROUND_MASK is 1 << 11 = 2048, and masks combine
 * with |. The values are static readonly rather than const, so they cannot appear in switch case
 * labels or attribute arguments.
 */
using UnityEngine;

public static class Layers
{
	#region Static

	public static readonly int DEFAULT = 0;

	/// <summary>
	/// Each mask is computed from its index field, and that index is declared just above it. The
	/// order matters, because static readonly fields initialize in textual order; a mask placed
	/// first would shift an index still at 0.
	/// </summary>
	public static readonly int DEFAULT_MASK = 1 << DEFAULT;

	public static readonly int TRANSPARENT_FX = 1;

	public static readonly int TRANSPARENT_FX_MASK = 1 << TRANSPARENT_FX;

	public static readonly int IGNORE_RAYCAST = 2;

	public static readonly int IGNORE_RAYCAST_MASK = 1 << IGNORE_RAYCAST;

	public static readonly int WATER = 4;

	public static readonly int WATER_MASK = 1 << WATER;

	public static readonly int UI = 5;

	public static readonly int UI_MASK = 1 << UI;

	public static readonly int SNAPSHOT = 8;

	public static readonly int SNAPSHOT_MASK = 1 << SNAPSHOT;

	public static readonly int ACTIVITY = 10;

	public static readonly int ACTIVITY_MASK = 1 << ACTIVITY;

	public static readonly int GROUND = 11;

	public static readonly int GROUND_MASK = 1 << GROUND;

    public static readonly int DRAGGABLE = 12;

    public static readonly int DRAGGABLE_MASK = 1 << DRAGGABLE;

	public static readonly int PARTICLE_COLLISION = 13;

	public static readonly int PARTICLE_COLLISION_MASK = 1 << PARTICLE_COLLISION;

	public static readonly int SHADER_PROPERTIES = 14;

	public static readonly int SHADER_PROPERTIES_MASK = 1 << SHADER_PROPERTIES;

	public static readonly int CHARACTER = 15;

	public static readonly int CHARACTER_MASK = 1 << CHARACTER;

	public static readonly int ARFOOD_COLLIDER = 16;

	public static readonly int ARFOOD_COLLIDER_MASK = 1 << ARFOOD_COLLIDER;

	public static readonly int HIDING_BLOCKER = 17;

	public static readonly int HIDING_BLOCKER_MASK = 1 << HIDING_BLOCKER;

	#endregion
}
