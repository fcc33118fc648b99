/*
 * Shows or hides a named scene object on request; state 1 means enable and any other value means
 * disable. process looks the object up by name and keeps a static fallback for names starting with
 * GameUI. Names starting with cross toggle the crosshair component on the Weapon Camera. Any other
 * name switches every mesh, skinned mesh and particle emitter under the object. The name travels
 * as UTF-16, ahead of the state int.
 */
using System;
using System.Text;
using com.syvanex.io;
using UnityEngine;

namespace com.syvanex.generial
{
	public class EnableGameObj : xio.Protocol
	{
		public new const int PROTOCOL_TYPE = 720898;

		/// <summary>
		/// Shared across all instances. GameObject.Find returns only active objects, so once a
		/// GameUI object has been deactivated, this cached reference is the way back to it.
		/// </summary>
		private static GameObject gameui;

		public string objname;

		public int state;

		public EnableGameObj()
		{
			objname = string.Empty;
		}

		public EnableGameObj(string _objname_, int _state_)
		{
			objname = _objname_;
			state = _state_;
		}

		protected override void process()
		{
			bool flag = state == 1;
			GameObject gameObject = GameObject.Find(objname);
			if (objname.StartsWith("GameUI"))
			{
				// The cached object stands in for a failed lookup. The cache is set only while it
				// is empty, so it keeps the first GameUI lookup result.
				if (gameui != null && gameObject == null)
				{
					gameObject = gameui;
				}
				else if (gameui == null)
				{
					gameui = gameObject;
				}
				NGUITools.SetActive(gameObject, flag);
			}
			// This is not an else branch: a cross name is checked even after the GameUI branch,
			// and it returns before the renderer loops.
			if (objname.StartsWith("cross"))
			{
				gameObject = GameObject.Find("Weapon Camera");
				gameObject.GetComponent<ACrosshair>().enabled = flag;
				return;
			}
			// Reached for every name that does not start with cross, including GameUI names, so
			// those get both SetActive and the renderer toggles.
			MeshRenderer[] componentsInChildren = gameObject.GetComponentsInChildren<MeshRenderer>();
			MeshRenderer[] array = componentsInChildren;
			foreach (MeshRenderer meshRenderer in array)
			{
				meshRenderer.enabled = flag;
			}
			SkinnedMeshRenderer[] componentsInChildren2 = gameObject.GetComponentsInChildren<SkinnedMeshRenderer>();
			SkinnedMeshRenderer[] array2 = componentsInChildren2;
			foreach (SkinnedMeshRenderer skinnedMeshRenderer in array2)
			{
				skinnedMeshRenderer.enabled = flag;
			}
			ParticleEmitter[] componentsInChildren3 = gameObject.GetComponentsInChildren<ParticleEmitter>();
			ParticleEmitter[] array3 = componentsInChildren3;
			foreach (ParticleEmitter particleEmitter in array3)
			{
				particleEmitter.enabled = flag;
			}
		}

		public override int getType()
		{
			return 720898;
		}

		public bool _validator_()
		{
			return true;
		}

		public override OctetsStream marshal(OctetsStream _os_)
		{
			_os_.marshal(this.objname, "utf-16");
			_os_.marshal(this.state);
			return _os_;
		}

		public override OctetsStream unmarshal(OctetsStream _os_)
		{
			this.objname = _os_.unmarshal_String("utf-16");
			this.state = _os_.unmarshal_int();
			return _os_;
		}

		public override bool Equals(object _o1_)
		{
			if (_o1_ == this)
			{
				return true;
			}
			if (_o1_ is EnableGameObj)
			{
				EnableGameObj enableGameObj = (EnableGameObj)_o1_;
				if (!objname.Equals(enableGameObj.objname))
				{
					return false;
				}
				if (state != enableGameObj.state)
				{
					return false;
				}
				return true;
			}
			return false;
		}

		public override int GetHashCode()
		{
			int num = 0;
			num += this.objname.GetHashCode();
			return num + this.state;
		}

		public override string ToString()
		{
			return new StringBuilder().Append("(").Append("T")
				.Append(this.objname.Length)
				.Append(",")
				.Append(state)
				.Append(",")
				.Append(")")
				.ToString();
		}

		public new class Factory : IFactory
		{
			public xio.Protocol Create()
			{
				return new EnableGameObj();
			}
		}
	}
}
