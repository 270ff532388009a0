using System.Collections;
using UnityEngine;

/// <summary>
/// Blacksmith shop screen. Holds one current slot per category (helmet, weapon, shield, armour),
/// lets the player cycle through a category's list, unlock or equip the shown item, and sends the
/// full outfit to be saved after every buy or equip.
/// </summary>
public class ShopManager : IObserverGameObject
{
	public GameObject m_goMainGameScreen;
	public GameObject m_goScreenShopPanel;
	public GameObject m_goMainPanel;
	public GameObject m_goObjectShopPanel;
	public GameObject m_goShopCamera;
	public GameObject m_guiDescription;
	public GameObject m_guiBuyButton;
	public GameObject m_guiBuyButtonText;
	public GameObject m_guiBuyLockedIcon;
	public GameObject m_guiMoneyText;
	/// <summary>
	/// Highest valid index into the open category's list, inclusive. Each category opener resets it
	/// to that list's Count - 1, so selection wraps within 0..m_iMaxSelection.
	/// </summary>
	private int m_iMaxSelection = 3;

	private int m_iCurrentSelection;

	/// <summary>
	/// Defaults to SS_MAIN (0), the category picker. Only the category openers move it away, and
	/// PerformCloseObjectsView or PerformOpenBlackSmith bring it back.
	/// </summary>
	private ShopManager.SHOPSTATE m_enCurrentState;

	private ArrayList m_aArgsToSend;

	private GameObject m_goProtagonist;

	private GameplayManager m_gmGameplayManager;

	private MainPlayerAvatar m_mpaPlayerAvatar;

	private PlayerObjectSlot m_posHelmetCurrent;

	private PlayerObjectSlot m_posWeaponCurrent;

	private PlayerObjectSlot m_posShieldCurrent;

	private ArmorObjectSlot m_posArmorCurrent;

	private enum SHOPSTATE
	{
		SS_MAIN = 0,
		SS_ARMOR = 1,
		SS_WEAPON = 2,
		SS_HELMET = 3,
		SS_SHIELD = 4
	}

	/// <summary>
	/// The lookups below expect an object named "GameplayMain" carrying both GameplayManager and
	/// MainPlayerAvatar; without it Start throws before the equip state is set.
	/// </summary>
	private void Start()
	{
		this.Register();
		this.m_gmGameplayManager = GameObject.Find("GameplayMain").GetComponent<GameplayManager>();
		this.m_mpaPlayerAvatar = GameObject.Find("GameplayMain").GetComponent<MainPlayerAvatar>();
		this.m_guiMoneyText.GetComponent<UILabel>().text = this.m_gmGameplayManager.PlayerMoney.ToString();
		this.m_aArgsToSend = new ArrayList();
		// Fills the four current slots from what the avatar is wearing. SaveEquipState reads all
		// four, so a worn item with no match in its shop list leaves a null slot there.
		this.SetDefaultEquip();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Wraps past the last item back to 0. For example, with 4 items (max 3), Next on index 3 gives
	/// 0.
	/// </summary>
	public void OnNextButtonClick()
	{
		if (this.m_iCurrentSelection < this.m_iMaxSelection)
		{
			this.m_iCurrentSelection++;
		}
		else
		{
			this.m_iCurrentSelection = 0;
		}
		this.UpdatePlayerEquip();
	}

	/// <summary>
	/// Wraps below 0 to the last item. For example, with 4 items (max 3), Prev on index 0 gives 3.
	/// </summary>
	public void OnPrevButtonClick()
	{
		if (this.m_iCurrentSelection > 0)
		{
			this.m_iCurrentSelection--;
		}
		else
		{
			this.m_iCurrentSelection = this.m_iMaxSelection;
		}
		this.UpdatePlayerEquip();
	}

	/// <summary>
	/// Counts unlocked items per category, but only while GOOGLE_PLAY_SERVICES_ACTIVE. The branches
	/// on each count have no body, so this currently changes no state.
	/// </summary>
	private void CheckUnlockAchievements()
	{
		if (!GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
		{
			return;
		}
		int num = 0;
		foreach (PlayerObjectSlot current in ShopGameObjects.ShopObjectsHelmets)
		{
			if (current.IsUnlocked)
			{
				num++;
			}
		}
		if (num > 1)
		{
		}
		int num2 = 0;
		foreach (PlayerObjectSlot current2 in ShopGameObjects.ShopObjectsShields)
		{
			if (current2.IsUnlocked)
			{
				num2++;
			}
		}
		if (num2 > 1)
		{
		}
		int num3 = 0;
		foreach (PlayerObjectSlot current3 in ShopGameObjects.ShopObjectsWeapons)
		{
			if (current3.IsUnlocked)
			{
				num3++;
			}
		}
		if (num3 > 1)
		{
		}
		int num4 = 0;
		foreach (PlayerObjectSlot current4 in ShopGameObjects.ShopObjectsArmors)
		{
			if (current4.IsUnlocked)
			{
				num4++;
			}
		}
		if (num4 > 1)
		{
		}
	}

	/// <summary>
	/// Buy if the shown item is locked, otherwise equip it. Either way the item becomes the
	/// category's current slot, the money label is refreshed and the outfit is saved.
	/// </summary>
	public void OnBuyEquipObjectClick()
	{
		switch (this.m_enCurrentState)
		{
		case ShopManager.SHOPSTATE.SS_WEAPON:
		{
			PlayerObjectSlot playerObjectSlot = ShopGameObjects.ShopObjectsWeapons[this.m_iCurrentSelection] as PlayerObjectSlot;
			if (!playerObjectSlot.IsUnlocked)
			{
				// Set before CheckIfBuyable so the button at once reads "Equip!". No coins are
				// taken here; the cost is left to whatever handles GM_UNLOCK_SHOP_ITEM, which is
				// why the money label is read again below.
				playerObjectSlot.IsUnlocked = true;
				this.CheckIfBuyable(playerObjectSlot);
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM, playerObjectSlot);
				this.m_posWeaponCurrent = playerObjectSlot;
				if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
				{
				}
			}
			else
			{
				this.m_posWeaponCurrent = playerObjectSlot;
			}
			break;
		}
		case ShopManager.SHOPSTATE.SS_SHIELD:
		{
			PlayerObjectSlot playerObjectSlot2 = ShopGameObjects.ShopObjectsShields[this.m_iCurrentSelection] as PlayerObjectSlot;
			if (!playerObjectSlot2.IsUnlocked)
			{
				playerObjectSlot2.IsUnlocked = true;
				this.CheckIfBuyable(playerObjectSlot2);
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM, playerObjectSlot2);
				this.m_posShieldCurrent = playerObjectSlot2;
				if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
				{
				}
			}
			else
			{
				this.m_posShieldCurrent = playerObjectSlot2;
			}
			break;
		}
		case ShopManager.SHOPSTATE.SS_HELMET:
		{
			PlayerObjectSlot playerObjectSlot3 = ShopGameObjects.ShopObjectsHelmets[this.m_iCurrentSelection] as PlayerObjectSlot;
			if (!playerObjectSlot3.IsUnlocked)
			{
				playerObjectSlot3.IsUnlocked = true;
				this.CheckIfBuyable(playerObjectSlot3);
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM, playerObjectSlot3);
				this.m_posHelmetCurrent = playerObjectSlot3;
				if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
				{
				}
			}
			else
			{
				this.m_posHelmetCurrent = playerObjectSlot3;
			}
			break;
		}
		case ShopManager.SHOPSTATE.SS_ARMOR:
		{
			ArmorObjectSlot armorObjectSlot = ShopGameObjects.ShopObjectsArmors[this.m_iCurrentSelection] as ArmorObjectSlot;
			if (!armorObjectSlot.IsUnlocked)
			{
				armorObjectSlot.IsUnlocked = true;
				this.CheckIfBuyable(armorObjectSlot);
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM, armorObjectSlot);
				this.m_posArmorCurrent = armorObjectSlot;
				if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
				{
				}
			}
			else
			{
				this.m_posArmorCurrent = armorObjectSlot;
			}
			break;
		}
		}
		// Refreshed after the switch so the label shows the balance after any GM_UNLOCK_SHOP_ITEM
		// handling.
		this.m_guiMoneyText.GetComponent<UILabel>().text = this.m_gmGameplayManager.PlayerMoney.ToString();
		this.SaveEquipState();
		this.CheckUnlockAchievements();
	}

	public void OnCameraRotateClick()
	{
	}

	/// <summary>
	/// Armour is matched by TextureID alone, while the other categories need both MeshID and
	/// TextureID to match. The first match wins.
	/// </summary>
	private void SetDefaultEquip()
	{
		foreach (ArmorObjectSlot current in ShopGameObjects.ShopObjectsArmors)
		{
			if (current.TextureID == this.m_mpaPlayerAvatar.EquipArmor.TextureID)
			{
				this.m_posArmorCurrent = current;
				break;
			}
		}
		foreach (PlayerObjectSlot current2 in ShopGameObjects.ShopObjectsWeapons)
		{
			if (current2.MeshID == this.m_mpaPlayerAvatar.EquipWeapon.MeshID && current2.TextureID == this.m_mpaPlayerAvatar.EquipWeapon.TextureID)
			{
				this.m_posWeaponCurrent = current2;
				break;
			}
		}
		foreach (PlayerObjectSlot current3 in ShopGameObjects.ShopObjectsShields)
		{
			if (current3.MeshID == this.m_mpaPlayerAvatar.EquipShield.MeshID && current3.TextureID == this.m_mpaPlayerAvatar.EquipShield.TextureID)
			{
				this.m_posShieldCurrent = current3;
				break;
			}
		}
		foreach (PlayerObjectSlot current4 in ShopGameObjects.ShopObjectsHelmets)
		{
			if (current4.MeshID == this.m_mpaPlayerAvatar.EquipHelment.MeshID && current4.TextureID == this.m_mpaPlayerAvatar.EquipHelment.TextureID)
			{
				this.m_posHelmetCurrent = current4;
				break;
			}
		}
	}

	/// <summary>
	/// From inside a category, Back re-sends every current slot so the avatar drops any item it was
	/// only previewing and goes back to the chosen outfit. From the main panel, Back leaves the
	/// shop.
	/// </summary>
	public void OnBackClick()
	{
		// Null checks guard slots that SetDefaultEquip could not match.
		if (this.m_enCurrentState != ShopManager.SHOPSTATE.SS_MAIN)
		{
			if (this.m_posHelmetCurrent != null)
			{
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERHELMET, this.m_posHelmetCurrent);
			}
			if (this.m_posShieldCurrent != null)
			{
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERSHIELD, this.m_posShieldCurrent);
			}
			if (this.m_posWeaponCurrent != null)
			{
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERWEAPON, this.m_posWeaponCurrent);
			}
			if (this.m_posArmorCurrent != null)
			{
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERARMOR, this.m_posArmorCurrent);
			}
			this.PerformCloseObjectsView();
		}
		else
		{
			this.PerformCloseBlackSmith();
		}
	}

	/// <summary>
	/// Starts the carousel on the worn armour. If nothing matches, m_iCurrentSelection keeps its
	/// last value, which may fall outside this list's range.
	/// </summary>
	public void OnArmorShopClick()
	{
		int num = 0;
		foreach (ArmorObjectSlot current in ShopGameObjects.ShopObjectsArmors)
		{
			if (current.TextureID == this.m_mpaPlayerAvatar.EquipArmor.TextureID)
			{
				this.m_iCurrentSelection = num;
				this.m_posArmorCurrent = current;
				break;
			}
			num++;
		}
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_ARMOR;
		// Must be set before UpdatePlayerEquip; Next and Prev rely on it for the wrap bounds.
		this.m_iMaxSelection = ShopGameObjects.ShopObjectsArmors.Count - 1;
		this.UpdatePlayerEquip();
		this.PerformOpenObjectShop();
	}

	public void OnWeaponShopClick()
	{
		int num = 0;
		foreach (PlayerObjectSlot current in ShopGameObjects.ShopObjectsWeapons)
		{
			if (current.MeshID == this.m_mpaPlayerAvatar.EquipWeapon.MeshID && current.TextureID == this.m_mpaPlayerAvatar.EquipWeapon.TextureID)
			{
				this.m_iCurrentSelection = num;
				this.m_posWeaponCurrent = current;
				break;
			}
			num++;
		}
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_WEAPON;
		this.m_iMaxSelection = ShopGameObjects.ShopObjectsWeapons.Count - 1;
		this.UpdatePlayerEquip();
		this.PerformOpenObjectShop();
	}

	public void OnShieldShopClick()
	{
		int num = 0;
		foreach (PlayerObjectSlot current in ShopGameObjects.ShopObjectsShields)
		{
			if (current.MeshID == this.m_mpaPlayerAvatar.EquipShield.MeshID && current.TextureID == this.m_mpaPlayerAvatar.EquipShield.TextureID)
			{
				this.m_iCurrentSelection = num;
				this.m_posShieldCurrent = current;
				break;
			}
			num++;
		}
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_SHIELD;
		this.m_iMaxSelection = ShopGameObjects.ShopObjectsShields.Count - 1;
		this.UpdatePlayerEquip();
		this.PerformOpenObjectShop();
	}

	public void OnHelmetShopClick()
	{
		int num = 0;
		foreach (PlayerObjectSlot current in ShopGameObjects.ShopObjectsHelmets)
		{
			if (current.MeshID == this.m_mpaPlayerAvatar.EquipHelment.MeshID && current.TextureID == this.m_mpaPlayerAvatar.EquipHelment.TextureID)
			{
				this.m_iCurrentSelection = num;
				this.m_posHelmetCurrent = current;
				break;
			}
			num++;
		}
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_HELMET;
		this.m_iMaxSelection = ShopGameObjects.ShopObjectsHelmets.Count - 1;
		this.UpdatePlayerEquip();
		this.PerformOpenObjectShop();
	}

	/// <summary>
	/// Sets up the buy button for the slot. Unlocked shows "Equip!". Locked shows the cost, and the
	/// button is disabled, with the lock icon shown, only when the cost is above the player's
	/// money; equal money is enough.
	/// </summary>
	private void CheckIfBuyable(PlayerObjectSlot iPos)
	{
		if (iPos.IsUnlocked)
		{
			this.m_guiBuyButtonText.GetComponent<UILabel>().text = "Equip!";
			NGUITools.SetActive(this.m_guiBuyLockedIcon, false);
			this.m_guiBuyButton.GetComponent<BoxCollider>().enabled = true;
			this.m_guiBuyButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
		}
		else
		{
			this.m_guiBuyButtonText.GetComponent<UILabel>().text = iPos.Cost.ToString();
			if (iPos.Cost > this.m_gmGameplayManager.PlayerMoney)
			{
				// Turning off the collider is what stops clicks; the Disabled state only changes
				// the look.
				this.m_guiBuyButton.GetComponent<BoxCollider>().enabled = false;
				this.m_guiBuyButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Disabled, true);
				NGUITools.SetActive(this.m_guiBuyLockedIcon, true);
			}
			else
			{
				this.m_guiBuyButton.GetComponent<BoxCollider>().enabled = true;
				this.m_guiBuyButton.GetComponent<UIButton>().SetState(UIButtonColor.State.Normal, true);
				NGUITools.SetActive(this.m_guiBuyLockedIcon, false);
			}
		}
	}

	/// <summary>
	/// Armour fields come first (7 entries), then shield mesh and texture, helmet mesh and texture,
	/// and weapon mesh and texture, 13 in all. The receiver depends on this order. A null current
	/// slot throws here.
	/// </summary>
	private void SaveEquipState()
	{
		string textureID = this.m_posArmorCurrent.TextureID;
		string shoulderLeftMeshID = this.m_posArmorCurrent.ShoulderLeftMeshID;
		string shoulderRightMeshID = this.m_posArmorCurrent.ShoulderRightMeshID;
		string shoulderTextureID = this.m_posArmorCurrent.ShoulderTextureID;
		string braceLeftMeshID = this.m_posArmorCurrent.BraceLeftMeshID;
		string braceRightMeshID = this.m_posArmorCurrent.BraceRightMeshID;
		string braceTextureID = this.m_posArmorCurrent.BraceTextureID;
		string meshID = this.m_posShieldCurrent.MeshID;
		string textureID2 = this.m_posShieldCurrent.TextureID;
		string meshID2 = this.m_posHelmetCurrent.MeshID;
		string textureID3 = this.m_posHelmetCurrent.TextureID;
		string meshID3 = this.m_posWeaponCurrent.MeshID;
		string textureID4 = this.m_posWeaponCurrent.TextureID;
		ArrayList arrayList = new ArrayList();
		arrayList.Add(textureID);
		arrayList.Add(shoulderLeftMeshID);
		arrayList.Add(shoulderRightMeshID);
		arrayList.Add(shoulderTextureID);
		arrayList.Add(braceLeftMeshID);
		arrayList.Add(braceRightMeshID);
		arrayList.Add(braceTextureID);
		arrayList.Add(meshID);
		arrayList.Add(textureID2);
		arrayList.Add(meshID2);
		arrayList.Add(textureID3);
		arrayList.Add(meshID3);
		arrayList.Add(textureID4);
		this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_SAVEPLAYERSTATE_EQUIP, arrayList);
	}

	/// <summary>
	/// Previews the selected item on the avatar without equipping it. The argument list follows the
	/// same per-category field order as SaveEquipState.
	/// </summary>
	private void UpdatePlayerEquip()
	{
		this.m_aArgsToSend.Clear();
		// Default used only in SS_MAIN, where nothing is added, so an empty list goes out as a
		// helmet change.
		IGameplaySubject.GAMEMESSAGE iMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERHELMET;
		switch (this.m_enCurrentState)
		{
		case ShopManager.SHOPSTATE.SS_WEAPON:
		{
			iMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERWEAPON;
			PlayerObjectSlot playerObjectSlot = ShopGameObjects.ShopObjectsWeapons[this.m_iCurrentSelection] as PlayerObjectSlot;
			this.m_aArgsToSend.Clear();
			this.m_aArgsToSend.Add(playerObjectSlot.MeshID);
			this.m_aArgsToSend.Add(playerObjectSlot.TextureID);
			this.m_guiDescription.GetComponent<UILabel>().text = playerObjectSlot.Description;
			this.CheckIfBuyable(playerObjectSlot);
			break;
		}
		case ShopManager.SHOPSTATE.SS_SHIELD:
		{
			iMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERSHIELD;
			PlayerObjectSlot playerObjectSlot2 = ShopGameObjects.ShopObjectsShields[this.m_iCurrentSelection] as PlayerObjectSlot;
			this.m_aArgsToSend.Clear();
			this.m_aArgsToSend.Add(playerObjectSlot2.MeshID);
			this.m_aArgsToSend.Add(playerObjectSlot2.TextureID);
			this.m_guiDescription.GetComponent<UILabel>().text = playerObjectSlot2.Description;
			this.CheckIfBuyable(playerObjectSlot2);
			break;
		}
		case ShopManager.SHOPSTATE.SS_HELMET:
		{
			iMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERHELMET;
			PlayerObjectSlot playerObjectSlot3 = ShopGameObjects.ShopObjectsHelmets[this.m_iCurrentSelection] as PlayerObjectSlot;
			this.m_aArgsToSend.Clear();
			this.m_aArgsToSend.Add(playerObjectSlot3.MeshID);
			this.m_aArgsToSend.Add(playerObjectSlot3.TextureID);
			this.m_guiDescription.GetComponent<UILabel>().text = playerObjectSlot3.Description;
			this.CheckIfBuyable(playerObjectSlot3);
			break;
		}
		case ShopManager.SHOPSTATE.SS_ARMOR:
		{
			iMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERARMOR;
			ArmorObjectSlot armorObjectSlot = ShopGameObjects.ShopObjectsArmors[this.m_iCurrentSelection] as ArmorObjectSlot;
			this.m_aArgsToSend.Clear();
			this.m_aArgsToSend.Add(armorObjectSlot.TextureID);
			this.m_aArgsToSend.Add(armorObjectSlot.ShoulderLeftMeshID);
			this.m_aArgsToSend.Add(armorObjectSlot.ShoulderRightMeshID);
			this.m_aArgsToSend.Add(armorObjectSlot.ShoulderTextureID);
			this.m_aArgsToSend.Add(armorObjectSlot.BraceLeftMeshID);
			this.m_aArgsToSend.Add(armorObjectSlot.BraceRightMeshID);
			this.m_aArgsToSend.Add(armorObjectSlot.BraceTextureID);
			this.m_guiDescription.GetComponent<UILabel>().text = armorObjectSlot.Description;
			this.CheckIfBuyable(armorObjectSlot);
			break;
		}
		}
		// m_aArgsToSend is reused and cleared on each call, so a receiver must not keep a
		// reference to the list.
		this.SendGameplayMessage(iMessage, this.m_aArgsToSend);
	}

	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
	{
		switch (iMessage)
		{
		case IGameplaySubject.GAMEMESSAGE.GM_OPENBLACKSMITH:
			// The label is refreshed on every open because the balance may have changed while the
			// shop was closed.
			this.m_guiMoneyText.GetComponent<UILabel>().text = this.m_gmGameplayManager.PlayerMoney.ToString();
			this.PerformOpenBlackSmith();
			break;
		case IGameplaySubject.GAMEMESSAGE.GM_CLOSEBLACKSMITH:
			this.PerformCloseBlackSmith();
			break;
		}
	}

	private void PerformCloseObjectsView()
	{
		this.m_goShopCamera.SetActive(false);
		NGUITools.SetActive(this.m_goScreenShopPanel, true);
		NGUITools.SetActive(this.m_goMainPanel, true);
		NGUITools.SetActive(this.m_goObjectShopPanel, false);
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_MAIN;
	}

	private void PerformOpenObjectShop()
	{
		this.m_goShopCamera.SetActive(true);
		NGUITools.SetActive(this.m_goScreenShopPanel, true);
		NGUITools.SetActive(this.m_goMainPanel, false);
		NGUITools.SetActive(this.m_goObjectShopPanel, true);
	}

	private void PerformOpenBlackSmith()
	{
		// m_goProtagonist is looked up by name on every open; nothing shown reads it afterwards.
		this.m_goProtagonist = GameObject.Find(GameplayStaticParams.PLAYERNAME);
		NGUITools.SetActive(this.m_goScreenShopPanel, true);
		NGUITools.SetActive(this.m_goMainPanel, true);
		NGUITools.SetActive(this.m_goObjectShopPanel, false);
		NGUITools.SetActive(this.m_goMainGameScreen, false);
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_MAIN;
	}

	private void PerformCloseBlackSmith()
	{
		NGUITools.SetActive(this.m_goMainPanel, false);
		NGUITools.SetActive(this.m_goScreenShopPanel, false);
		NGUITools.SetActive(this.m_goObjectShopPanel, false);
		NGUITools.SetActive(this.m_goMainGameScreen, true);
	}
}
