using UnityEngine;
using JalveDex;

public class OrangeGrenadeSystem : MonoBehaviour
{
    // Singleton instance
    public static OrangeGrenadeSystem Instance { get; private set; }

    // Grenade count settings
    private DRCPNSkill m_nSkill;
    private int maxGrenades = 5;
    private int currentGrenades;
    private float rechargeInterval = 2f;
    private float lastRechargeTime;

    // Event for grenade count changes
    public event GrenadeGainedHandler OnGrenadeGained;
    public delegate void GrenadeGainedHandler(int skillId, int currentCount);

    void Awake()
    {
        // Singleton pattern implementation
        if (Instance != null && Instance != this)
        {
            Destroy(this.gameObject);
        }
        else
        {
            Instance = this;
        }
    }

    void Start()
    {
        // Initialize starting values
        currentGrenades = 0;
        
        lastRechargeTime = -rechargeInterval; // Allow immediate first recharge
    }

    void Update()
    {
        // Check if we can gain a grenade
        if (currentGrenades < maxGrenades && 
            GamePlay.GetOwner(gameObject).m_time - lastRechargeTime >= rechargeInterval)
        {
            GainGrenade();
        }
    }

    // Method to add a grenade (gaining one grenade at a time)
    private void GainGrenade()
    {
        currentGrenades++;
        lastRechargeTime = GamePlay.GetOwner(gameObject).m_time;
        
        // Trigger the grenade gained event
        OnGrenadeGained?.Invoke(m_nSkill.m_nSkillID, currentGrenades);
    }

    /// <summary>
    /// Sets the grenade skill whose charges this system counts; it must be set before the first
    /// recharge reports the skill id.
    /// </summary>
    public void SetSkill(int skillId)
    {
        DRCPNSkill.m_szDict.TryGetValue(skillId, out m_nSkill);
    }

    // Method to use a grenade (decrement count)
    public bool UseGrenade()
    {
        if (currentGrenades > 0)
        {
            currentGrenades--;
            Debug.Log($"使用橙汁手雷! 当前剩余: {currentGrenades}/{maxGrenades}");
            return true;
        }
        else
        {
            Debug.Log("手雷不足!");
            return false;
        }
    }

    // Get current grenade count
    public int GetCurrentGrenades()
    {
        return currentGrenades;
    }
}
