/*
 * Lists the two light-shaft shadowmap modes, Dynamic and Static.
 */
using UnityEngine;


public enum LightShaftsShadowmapMode
{
	Dynamic,
	Static,
}
