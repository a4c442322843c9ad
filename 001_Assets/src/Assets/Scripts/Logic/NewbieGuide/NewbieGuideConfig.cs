/*
 * A ScriptableObject whose Enable flag starts true in the constructor and is never serialized with
 * the asset.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Logic.NewbieGuide
{
	[Serializable]
	public class NewbieGuideConfig : ScriptableObject
	{
		[NonSerialized]
		public bool Enable;

		public NewbieGuideConfig()
		{
			Enable = true;
		}
	}
}
