using UnityEngine;

/// <summary>
/// An enemy car: the level it comes from, its lane and its health.
/// </summary>
public class CarBO : MonoBehaviour
{
	public int unlockLevel = 1;
	public int maxHealth = 20;
	public int health;
	public int lane;

	public void setEnemyStats (int lane)
	{
		this.lane = lane;
		health = maxHealth + Constant.increaseHealth;
	}
}
