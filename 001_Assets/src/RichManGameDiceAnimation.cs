/*
 * Holds the dice Animation and two six-slot Transform arrays that start out empty.
 */
using UnityEngine;

public class RichManGameDiceAnimation : MonoBehaviour
{
	public Transform[] Pos;

	public Transform[] Mesh;

	public Animation DiceAnim;

	public RichManGameDiceAnimation()
	{
		Pos = new Transform[6];
		Mesh = new Transform[6];
	}
}
