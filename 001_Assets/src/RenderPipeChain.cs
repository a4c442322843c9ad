/*
 * Camera component that keeps two ordered lists of render pipes: forward pipes get PreRender from
 * OnPreRender, and deferred pipes get PostRender from OnPostRender. Static Attach and Detach
 * helpers find the component on a GameObject, adding it if absent, and then add or remove the
 * pipe. Adding ignores duplicates, and each change re-sorts the list by the pipe's order value,
 * lower values running first. OnEnable registers the chain's own ClearPipe as a forward pipe.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class RenderPipeChain : MonoBehaviour
{
	private ClearPipe pipe;

	public List<DeferredRenderPipe> allPostPipes;

	public List<ForwardRenderPipe> allPrePipes;

	/// <summary>
	/// The lists are created here, so they exist before OnEnable adds the ClearPipe.
	/// </summary>
	public RenderPipeChain()
	{
		pipe = new ClearPipe();
		allPostPipes = new List<DeferredRenderPipe>();
		allPrePipes = new List<ForwardRenderPipe>();
	}

	/// <summary>
	/// Returns null only for a null GameObject; the public helpers return early in that case.
	/// </summary>
	private static RenderPipeChain RecheckChain(GameObject go)
	{
		RenderPipeChain chain = null;
		if (go != null)
		{
			chain = go.GetComponent<RenderPipeChain>();
			if (chain == null)
			{
				chain = go.AddComponent<RenderPipeChain>();
			}
		}
		return chain;
	}

	public static void AttachPostPipe(GameObject go, DeferredRenderPipe pipe)
	{
		if (go == null)
		{
			return;
		}
		RenderPipeChain renderPipeChain = RecheckChain(go);
		renderPipeChain.AddPostPipe(pipe);
	}

	public static void DetachPostPipe(GameObject go, DeferredRenderPipe pipe)
	{
		if (go == null)
		{
			return;
		}
		RenderPipeChain renderPipeChain = RecheckChain(go);
		renderPipeChain.RemovePostPipe(pipe);
	}

	public static void AttachPrePipe(GameObject go, ForwardRenderPipe pipe)
	{
		if (go == null)
		{
			return;
		}
		RenderPipeChain renderPipeChain = RecheckChain(go);
		renderPipeChain.AddPrePipe(pipe);
	}

	/// <summary>
	/// Like the other helpers, this adds a RenderPipeChain to the object if it has none, even
	/// though it only removes a pipe.
	/// </summary>
	public static void DetachPrePipe(GameObject go, ForwardRenderPipe pipe)
	{
		if (go != null)
		{
			RenderPipeChain renderPipeChain = RecheckChain(go);
			renderPipeChain.RemovePrePipe(pipe);
		}
	}

	private void OnPreRender()
	{
		for (int i = 0; i < allPrePipes.Count; i++)
		{
			ForwardRenderPipe forwardRenderPipe = allPrePipes[i];
			forwardRenderPipe.PreRender();
		}
	}

	private void OnPostRender()
	{
		for (int i = 0; i < allPostPipes.Count; i++)
		{
			DeferredRenderPipe deferredRenderPipe = allPostPipes[i];
			deferredRenderPipe.PostRender();
		}
	}

	private void OnEnable()
	{
		// The Contains check in AddPrePipe keeps repeated enables from adding the ClearPipe twice.
		AddPrePipe(pipe);
	}

	private void AddPostPipe(DeferredRenderPipe pipe)
	{
		if (!allPostPipes.Contains(pipe))
		{
			allPostPipes.Add(pipe);
			// The comparer never returns 0, so pipes with equal order values have no fixed
			// relative order after sorting.
			allPostPipes.Sort((DeferredRenderPipe lhs, DeferredRenderPipe rhs) => lhs.GetDeferredOrder() < rhs.GetDeferredOrder() ? -1 : 1);
		}
	}

	private void AddPrePipe(ForwardRenderPipe pipe)
	{
		if (!allPrePipes.Contains(pipe))
		{
			allPrePipes.Add(pipe);
			allPrePipes.Sort((ForwardRenderPipe lhs, ForwardRenderPipe rhs) => lhs.GetForwardOrder() < rhs.GetForwardOrder() ? -1 : 1);
		}
	}

	public void RemovePrePipe(ForwardRenderPipe pipe)
	{
		if (allPrePipes.Contains(pipe))
		{
			allPrePipes.Remove(pipe);
			allPrePipes.Sort((ForwardRenderPipe lhs, ForwardRenderPipe rhs) => lhs.GetForwardOrder() < rhs.GetForwardOrder() ? -1 : 1);
		}
	}

	public void RemovePostPipe(DeferredRenderPipe pipe)
	{
		if (allPostPipes.Contains(pipe))
		{
			allPostPipes.Remove(pipe);
			allPostPipes.Sort((DeferredRenderPipe lhs, DeferredRenderPipe rhs) => lhs.GetDeferredOrder() < rhs.GetDeferredOrder() ? -1 : 1);
		}
	}
}
