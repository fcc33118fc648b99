/*
 * Re-renders a warrior with another shader for a while. Attach swaps the materials on the body,
 * the current weapons and the attached sub-objects for new materials built from replaceShader,
 * each keeping the source texture and name. It also saves the original arrays and takes over the
 * arsenal callbacks, so weapons, grenades and sub-objects added later are converted too.
 * DisableEffects restores the originals, and Reset also destroys the created body materials. The
 * component removes itself when the warrior resets or, if destTime is set, once that time has
 * passed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoleEffect : MonoBehaviour
{
    /// <summary>
    /// This is an absolute Time.time value checked by CheckEnd; zero or less means Start never
    /// schedules a timed removal.
    /// </summary>
    [HideInInspector]
    public float destTime = 0f;

    public Shader replaceShader;

    protected Warrior warrior;
	
	/// <summary>
	/// These hold the original shared material arrays per renderer, for the body and for
	/// sub-objects, so that DisableEffects can put them back.
	/// </summary>
	private readonly Dictionary<Renderer, Material[]> prevRoleMaterials = new Dictionary<Renderer, Material[]>();
	private readonly Dictionary<Renderer, Material[]> prevSubsMaterials = new Dictionary<Renderer, Material[]>();
	
	/// <summary>
	/// Only roleMatResources are destroyed in Reset. Sub-object materials are also registered with
	/// a Releaser, and weapon and grenade materials with a MaterialRecover; the lists themselves
	/// are only cleared.
	/// </summary>
	protected readonly List<Material> roleMatResources = new List<Material>(10);
	protected readonly List<Material> weaponMatResources = new List<Material>(10);
	protected readonly List<Material> subResources = new List<Material>(10);
	
	
	/// <summary>
	/// One new material is made per distinct source material name across all the renderers in one
	/// call. For example, renderers holding [Skin, Skin] and [Skin, Eyes] produce two new
	/// materials, and every Skin slot shares the same one.
	/// </summary>
	protected void ReplaceRoleShader()
	{
		Dictionary<string, Material> new_materials = new Dictionary<string, Material>();
		foreach (Renderer render in warrior.renders)
		{
			Material[] prevs = render.sharedMaterials;
			this.prevRoleMaterials[render] = prevs;
			Material[] urps  = new Material[prevs.Length];
			for (int i = 0; i < urps.Length; ++i)
			{
				if (!new_materials.TryGetValue(prevs[i].name, out urps[i]))
				{
					Material urp  = new Material(this.replaceShader) {mainTexture = prevs[i].mainTexture, name = prevs[i].name};
					this.OnNewMaterialCreated(urp);
					urps[i] = urp;
					this.roleMatResources.Add(urps[i]);
					new_materials.Add(prevs[i].name, urps[i]);
				}
			}
			render.sharedMaterials = urps;
		}
	}


    protected void ReplaceWeaponShader()
    {
        if(this.warrior.weapon != null)
        {
            this.ReplaceWeaponShader(this.warrior.weapon);
        }
        if(this.warrior.arsenal != null && this.warrior.arsenal.weaponL != null)
        {
            this.ReplaceWeaponShader(this.warrior.arsenal.weaponL);
        }
    }

    /// <summary>
    /// Inactive children are included, and only mesh and skinned mesh renderers are converted. The
    /// originals go to the weapon's MaterialRecover as recover resources and the new arrays as
    /// release resources, and a MaterialRecover is added if the weapon lacks one. The weapon's
    /// effects are switched off afterwards.
    /// </summary>
    protected void ReplaceWeaponShader(AWeapon weapon)
	{
		Dictionary<string, Material> new_materials = new Dictionary<string, Material>();
		Renderer[] renders = weapon.GetComponentsInChildren<Renderer>(true);
		MaterialRecover recover = weapon.GetComponent<MaterialRecover>();
		if (recover == null) recover = weapon.gameObject.AddComponent<MaterialRecover>();
		foreach (Renderer render in renders)
		{
			if (!(render is MeshRenderer) && !(render is SkinnedMeshRenderer))
			{
				continue;
			}
			Material[] prevs = render.sharedMaterials;
			recover.AddRecoverRes(render, prevs);
			Material[] urps  = new Material[prevs.Length];
			for (int i = 0; i < urps.Length; ++i)
			{
				if (new_materials.TryGetValue(prevs[i].name, out urps[i]))
				{
					continue;
				}
				Material urp  = new Material(this.replaceShader) {mainTexture = prevs[i].mainTexture, name = prevs[i].name};
				this.OnNewMaterialCreated(urp);
				urps[i] = urp;
				new_materials.Add(prevs[i].name, urps[i]);
				this.weaponMatResources.Add(urps[i]);
			}
			render.sharedMaterials = urps;
			recover.AddReleaseRes(render, urps);
		}
        weapon.SetFxActive(false);
    }
	
    /// <summary>
    /// The originals are restored before the bookkeeping is cleared, and of the created materials
    /// only the body ones are destroyed here.
    /// </summary>
    protected void Reset()
    {
		this.DisableEffects();
		this.prevRoleMaterials.Clear();
		this.prevSubsMaterials.Clear();
		this.subResources.Clear();
		this.weaponMatResources.Clear();
		foreach (Material r in this.roleMatResources)
		{
			Object.Destroy(r);
		}
		this.roleMatResources.Clear();
	}
	
	/// <summary>
	/// The three arsenal callbacks are set to null rather than unsubscribed, so any other handler
	/// assigned there is cleared as well. Reset then restores the materials.
	/// </summary>
	public void OnDestroy()
	{
		if (this.warrior != null)
		{
			this.warrior.OnReset -= this.OnReset;
			this.warrior.arsenal.SwitchCompleted = null;
            this.warrior.arsenal.GrenadeHooked = null;
			this.warrior.arsenal.HookCompleted = null;
        }
		this.Reset();
	}

    /// <summary>
    /// Renderers destroyed in the meantime fail the Unity null check and are skipped. Weapons are
    /// restored through whichever weapons the warrior holds at this moment, via their
    /// MaterialRecover, and their effects are turned back on.
    /// </summary>
    protected void DisableEffects()
    {
		foreach (KeyValuePair<Renderer, Material[]> p in this.prevRoleMaterials)
		{
			if (p.Key != null)
			{
				p.Key.sharedMaterials = p.Value;
			}
		}
		foreach (KeyValuePair<Renderer, Material[]> p in this.prevSubsMaterials)
		{
			if (p.Key != null)
			{
				p.Key.sharedMaterials = p.Value;
			}
		}
        if (this.warrior != null)
        {
            if (this.warrior.weapon != null)
            {
                MaterialRecover w = this.warrior.weapon.GetComponent<MaterialRecover>();
                if (w != null)
                {
                    w.Recover();
                }
                this.warrior.weapon.SetFxActive(true);
            }
            if (this.warrior.arsenal != null && this.warrior.arsenal.weaponL != null)
            {
                MaterialRecover wl = this.warrior.arsenal.weaponL.GetComponent<MaterialRecover>();
                if (wl != null)
                {
                    wl.Recover();
                }
                this.warrior.arsenal.weaponL.SetFxActive(true);
            }
        }
    }
	
    /// <summary>
    /// Unlike the weapon path, inactive children are left out here. Each new material is handed to
    /// the sub-object's Releaser, which is added if missing, and the originals are kept in
    /// prevSubsMaterials for DisableEffects.
    /// </summary>
    protected void OnSubJoinHooked(GameObject subJoin)
    {
		Dictionary<string, Material> new_materials = new Dictionary<string, Material>();
		Renderer[] renders = subJoin.GetComponentsInChildren<Renderer>();
		Releaser r = subJoin.GetComponent<Releaser>();
		if (r == null) r = subJoin.AddComponent<Releaser>();
		foreach (Renderer render in renders)
		{
			if (!(render is MeshRenderer) && !(render is SkinnedMeshRenderer))
			{
				continue;
			}
			Material[] prevs = render.sharedMaterials;
			this.prevSubsMaterials[render] = prevs;
			Material[] urps  = new Material[prevs.Length];
			for (int i = 0; i < urps.Length; ++i)
			{
				if (new_materials.TryGetValue(prevs[i].name, out urps[i]))
				{
					continue;
				}
				Material urp  = new Material(this.replaceShader) {mainTexture = prevs[i].mainTexture, name = prevs[i].name};
				this.OnNewMaterialCreated(urp);
				urps[i] = urp;
				new_materials.Add(prevs[i].name, urps[i]);
				this.subResources.Add(urps[i]);
				r.addAutoReleaseResource(urps[i]);
			}
			render.sharedMaterials = urps;
		}
    }

    /// <summary>
    /// Reapplies the replacement to whatever main weapon and weaponL the warrior holds after the
    /// switch.
    /// </summary>
    protected void OnWeaponSwitched(GameObject gun)
    {
        this.ReplaceWeaponShader();
    }
	
	/// <summary>
	/// Reset first restores and clears anything left from a previously attached warrior, and that
	/// warrior's OnReset subscription is removed before the new one is stored. warrior.arsenal must
	/// be non-null, and its three callbacks are overwritten with this component's handlers.
	/// </summary>
	public void Attach(Warrior warrior)
	{
		this.Reset();
		if (this.warrior != null)
		{
			this.warrior.OnReset -= this.OnReset;
		}
		this.warrior = warrior;
		this.ReplaceRoleShader();
		this.ReplaceWeaponShader();
		foreach (SubjoinGameObject s in warrior.arsenal.subjoins)
		{
			this.OnSubJoinHooked(s.subjoin);
		}
		warrior.arsenal.SwitchCompleted = this.OnWeaponSwitched;
        warrior.arsenal.GrenadeHooked = OnGrenadeHooked;
		warrior.arsenal.HookCompleted = this.OnSubJoinHooked;
		warrior.OnReset += this.OnReset;
	}

    private void OnGrenadeHooked(GameObject grenade)
    {
        Renderer[] renders = grenade.GetComponentsInChildren<Renderer>();
        // Recovery data goes into the current weapon's MaterialRecover when there is one;
        // otherwise a new MaterialRecover is added to the grenade itself.
        MaterialRecover recover = warrior.weapon != null ? warrior.weapon.GetComponent<MaterialRecover>() : null;
        if (recover == null) recover = grenade.AddComponent<MaterialRecover>();
        Dictionary<string, Material> new_materials = new Dictionary<string, Material>();
        foreach (Renderer render in renders)
        {
            if (!(render is MeshRenderer) && !(render is SkinnedMeshRenderer))
            {
                continue;
            }
            Material[] prevs = render.sharedMaterials;
			recover.AddRecoverRes(render, prevs);
            Material[] urps = new Material[prevs.Length];
            for (int i = 0; i != urps.Length; ++i)
            {
                if (!new_materials.TryGetValue(prevs[i].name, out urps[i]))
                {
                    Material urp = new Material(this.replaceShader) { mainTexture = prevs[i].mainTexture, name = prevs[i].name };
                    this.OnNewMaterialCreated(urp);
                    urps[i] = urp;
                    this.weaponMatResources.Add(urps[i]);
                }
            }
            render.sharedMaterials = urps;
			recover.AddReleaseRes(render, urps);
		}
    }
	
    /// <summary>
    /// Subclasses can adjust each new material here, right after it is created and before it is
    /// assigned to a renderer.
    /// </summary>
    protected virtual void OnNewMaterialCreated(Material mat)
    {

    }
	
    private void OnReset(Warrior player)
    {
        // Destroying the component runs OnDestroy, which unhooks the events and restores the
        // original materials.
        DestroyImmediate(this); 
    }

    public virtual void Start()
    {
        if (this.destTime > 0f)
        {
            StartCoroutine(CheckEnd());
        }
    }

    protected IEnumerator CheckEnd()
    {
        // The check runs every 0.5 s, so removal can happen up to half a second after destTime.
        while (Time.time < destTime)
        {		
            yield return new WaitForSeconds(0.5f);
        }
        DestroyImmediate(this);
    }
}
