using UnityEngine;

/// <summary>
/// The player's car: its health, shown on the HUD's bar.
/// </summary>
public class GamePlayer : MonoBehaviour
{
	public HUD hud;
	public float maxHealth = 100f;
	public float health = 100f;
	public float missileDamage = 10f;

	public void updatePlayerHealthOnMissileHit ()
	{
		health -= missileDamage;
		hud.UpdateProgressBar (health, maxHealth);
	}
}
