/*
 * Public, serializable per-die state: side data, screen placement, rotation, current side and
 * display timers.
 */
using UnityEngine;

[System.Serializable]
public class c_wuerfel
{
	public string[] bs;
	public int[] wert;
	public Rect pos;
	public Vector2 center;
	public float rot;
	public int akt_seite;
	public bool zeigen;
	public float timer_zeigen;
	public float timer_ende;
	public bool klang_los;

}
