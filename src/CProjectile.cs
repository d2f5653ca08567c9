using UnityEngine;

public class CProjectile : MonoBehaviour
{
	/// <summary>
	/// Zombies within this distance of the landing point, on the xz plane, are hurt.
	/// </summary>
	[SerializeField]
	private float radius = 3.0f;

	DamageInfo damage_info;
	string prefab_name;

	public void initialize(DamageInfo damage_info, string prefab_name)
	{
		this.damage_info = damage_info;
		this.prefab_name = prefab_name;
	}

	/// <summary>
	/// Called by SendMessage when the shell lands; then the shell goes back to its pool.
	/// </summary>
	public void explosion()
	{
		Vector3 center = this.transform.position;
		foreach (CZombie monster in CGameManager.Instance.spawn_manager.get_monster_all())
		{
			Vector3 pos = monster.transform.position;
			float dx = pos.x - center.x;
			float dz = pos.z - center.z;
			if (dx * dx + dz * dz <= this.radius * this.radius)
				monster.on_damage(this.damage_info);
		}

		FastPoolManager.GetPool(RSC.Get(this.prefab_name), true).FastDestroy(this.gameObject);
	}
}
