/*
 * Runs the blacksmith shop screen, where the player browses four equipment categories, previews
 * items on the avatar, and unlocks or equips them. Gameplay messages open and close the shop. The
 * category buttons set the state, find the equipped item's index and the list bounds, and Next,
 * Prev and Buy then act on the list that state selects, so a category must be entered before they
 * are used. Browsing sends the shown item's IDs to the avatar as a preview. Buying records the
 * item in the committed slot fields and saves all four, and Back re-sends those slots to undo any
 * preview.
 */
using System.Collections;
using UnityEngine;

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
	/// This is the highest valid index in the current category, reset to Count - 1 on entry; the
	/// starting 3 applies only before any category has been opened.
	/// </summary>
	private int m_iMaxSelection = 3;

	/// <summary>
	/// This is the index into the active category list, and it keeps its value when a category is
	/// entered but no equipped item matches.
	/// </summary>
	private int m_iCurrentSelection;

	private ShopManager.SHOPSTATE m_enCurrentState;

	/// <summary>
	/// The same list instance goes out with every preview message and is cleared at the start of
	/// the next preview.
	/// </summary>
	private ArrayList m_aArgsToSend;

	private GameObject m_goProtagonist;

	private GameplayManager m_gmGameplayManager;

	private MainPlayerAvatar m_mpaPlayerAvatar;

	/// <summary>
	/// The committed helmet, weapon, shield and armor slots are filled from the avatar at Start,
	/// replaced on Buy, re-sent on Back and written by SaveEquipState.
	/// </summary>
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

	private void Start()
	{
		this.Register();
		// Both components are read from the same GameplayMain object.
		this.m_gmGameplayManager = GameObject.Find("GameplayMain").GetComponent<GameplayManager>();
		this.m_mpaPlayerAvatar = GameObject.Find("GameplayMain").GetComponent<MainPlayerAvatar>();
		this.m_guiMoneyText.GetComponent<UILabel>().text = this.m_gmGameplayManager.PlayerMoney.ToString();
		this.m_aArgsToSend = new ArrayList();
		// This must come after the avatar lookup above, because SetDefaultEquip matches slots
		// against the avatar's equipped items.
		this.SetDefaultEquip();
	}

	private void Update()
	{
	}

	public void OnNextButtonClick()
	{
		// The selection wraps around: with four items (max 3), Next from 3 goes to 0, and Prev
		// from 0 goes to 3.
		if (this.m_iCurrentSelection < this.m_iMaxSelection)
		{
			this.m_iCurrentSelection++;
		}
		else
		{
			this.m_iCurrentSelection = 0;
		}
		// In SS_MAIN no category case matches, so UpdatePlayerEquip sends its default helmet
		// message with an empty list.
		this.UpdatePlayerEquip();
	}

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
	/// This returns at once unless the Google Play services flag is set, then counts the unlocked
	/// items in each of the four lists and compares each count with 1.
	/// </summary>
	private void CheckUnlockAchievements()
	{
		if (!GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
		{
			return;
		}
		int iUnlockedHelmets = 0;
		foreach (PlayerObjectSlot pos in ShopGameObjects.ShopObjectsHelmets)
		{
			if (pos.IsUnlocked)
			{
				iUnlockedHelmets++;
			}
		}
		if (iUnlockedHelmets > 1)
		{
		}
		int iUnlockedShields = 0;
		foreach (PlayerObjectSlot pos in ShopGameObjects.ShopObjectsShields)
		{
			if (pos.IsUnlocked)
			{
				iUnlockedShields++;
			}
		}
		if (iUnlockedShields > 1)
		{
		}
		int iUnlockedWeapons = 0;
		foreach (PlayerObjectSlot pos in ShopGameObjects.ShopObjectsWeapons)
		{
			if (pos.IsUnlocked)
			{
				iUnlockedWeapons++;
			}
		}
		if (iUnlockedWeapons > 1)
		{
		}
		int iUnlockedArmors = 0;
		foreach (PlayerObjectSlot pos in ShopGameObjects.ShopObjectsArmors)
		{
			if (pos.IsUnlocked)
			{
				iUnlockedArmors++;
			}
		}
		if (iUnlockedArmors > 1)
		{
		}
	}

	public void OnBuyEquipObjectClick()
	{
		// For a locked item, Buy unlocks it and makes it current; for an unlocked item, it only
		// makes it current, which equips it. PlayerMoney is not changed in this method.
		switch (this.m_enCurrentState)
		{
		case ShopManager.SHOPSTATE.SS_WEAPON:
		{
			PlayerObjectSlot posWeapon = ShopGameObjects.ShopObjectsWeapons[this.m_iCurrentSelection] as PlayerObjectSlot;
			if (!posWeapon.IsUnlocked)
			{
				posWeapon.IsUnlocked = true;
				// IsUnlocked is already true here, so the button switches to its Equip! state.
				this.CheckIfBuyable(posWeapon);
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM, posWeapon);
				this.m_posWeaponCurrent = posWeapon;
				if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
				{
				}
			}
			else
			{
				this.m_posWeaponCurrent = posWeapon;
			}
			break;
		}
		case ShopManager.SHOPSTATE.SS_SHIELD:
		{
			PlayerObjectSlot posShield = ShopGameObjects.ShopObjectsShields[this.m_iCurrentSelection] as PlayerObjectSlot;
			if (!posShield.IsUnlocked)
			{
				posShield.IsUnlocked = true;
				this.CheckIfBuyable(posShield);
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM, posShield);
				this.m_posShieldCurrent = posShield;
				if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
				{
				}
			}
			else
			{
				this.m_posShieldCurrent = posShield;
			}
			break;
		}
		case ShopManager.SHOPSTATE.SS_HELMET:
		{
			PlayerObjectSlot posHelmet = ShopGameObjects.ShopObjectsHelmets[this.m_iCurrentSelection] as PlayerObjectSlot;
			if (!posHelmet.IsUnlocked)
			{
				posHelmet.IsUnlocked = true;
				this.CheckIfBuyable(posHelmet);
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM, posHelmet);
				this.m_posHelmetCurrent = posHelmet;
				if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
				{
				}
			}
			else
			{
				this.m_posHelmetCurrent = posHelmet;
			}
			break;
		}
		case ShopManager.SHOPSTATE.SS_ARMOR:
		{
			ArmorObjectSlot posArmor = ShopGameObjects.ShopObjectsArmors[this.m_iCurrentSelection] as ArmorObjectSlot;
			if (!posArmor.IsUnlocked)
			{
				posArmor.IsUnlocked = true;
				this.CheckIfBuyable(posArmor);
				this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_UNLOCK_SHOP_ITEM, posArmor);
				this.m_posArmorCurrent = posArmor;
				if (GameplayStaticParams.GOOGLE_PLAY_SERVICES_ACTIVE)
				{
				}
			}
			else
			{
				this.m_posArmorCurrent = posArmor;
			}
			break;
		}
		}
		// The money label is refreshed after the switch so it shows PlayerMoney as left after the
		// unlock message has been sent.
		this.m_guiMoneyText.GetComponent<UILabel>().text = this.m_gmGameplayManager.PlayerMoney.ToString();
		// SaveEquipState reads all four current slots, so each one must be non-null by this point.
		this.SaveEquipState();
		this.CheckUnlockAchievements();
	}

	public void OnCameraRotateClick()
	{
	}

	private void SetDefaultEquip()
	{
		// Armor is matched by TextureID alone, while the other categories below match both MeshID
		// and TextureID. The first match wins, and with no match the slot stays null.
		foreach (ArmorObjectSlot posArmor in ShopGameObjects.ShopObjectsArmors)
		{
			if (posArmor.TextureID == this.m_mpaPlayerAvatar.EquipArmor.TextureID)
			{
				this.m_posArmorCurrent = posArmor;
				break;
			}
		}
		foreach (PlayerObjectSlot posWeapon in ShopGameObjects.ShopObjectsWeapons)
		{
			if (posWeapon.MeshID == this.m_mpaPlayerAvatar.EquipWeapon.MeshID && posWeapon.TextureID == this.m_mpaPlayerAvatar.EquipWeapon.TextureID)
			{
				this.m_posWeaponCurrent = posWeapon;
				break;
			}
		}
		foreach (PlayerObjectSlot posShield in ShopGameObjects.ShopObjectsShields)
		{
			if (posShield.MeshID == this.m_mpaPlayerAvatar.EquipShield.MeshID && posShield.TextureID == this.m_mpaPlayerAvatar.EquipShield.TextureID)
			{
				this.m_posShieldCurrent = posShield;
				break;
			}
		}
		foreach (PlayerObjectSlot posHelmet in ShopGameObjects.ShopObjectsHelmets)
		{
			if (posHelmet.MeshID == this.m_mpaPlayerAvatar.EquipHelment.MeshID && posHelmet.TextureID == this.m_mpaPlayerAvatar.EquipHelment.TextureID)
			{
				this.m_posHelmetCurrent = posHelmet;
				break;
			}
		}
	}

	/// <summary>
	/// From inside a category, Back re-sends every posArmor slot so the avatar drops any item it was
	/// only previewing and goes back to the chosen outfit. From the main panel, Back leaves the
	/// shop.
	/// </summary>
	public void OnBackClick()
	{
		if (this.m_enCurrentState != ShopManager.SHOPSTATE.SS_MAIN)
		{
			// Here the message argument is the slot object itself, whereas UpdatePlayerEquip sends
			// an ArrayList of IDs for the same messages.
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

	public void OnArmorShopClick()
	{
		// This finds the list index of the avatar's equipped armor so browsing starts on it; if
		// none matches, the selection and current slot keep their earlier values.
		int iIndex = 0;
		foreach (ArmorObjectSlot pos in ShopGameObjects.ShopObjectsArmors)
		{
			if (pos.TextureID == this.m_mpaPlayerAvatar.EquipArmor.TextureID)
			{
				this.m_iCurrentSelection = iIndex;
				this.m_posArmorCurrent = pos;
				break;
			}
			iIndex++;
		}
		// The state and bound are set before UpdatePlayerEquip so that the preview and the
		// Next/Prev wraparound use this list: five armors give a max of 4.
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_ARMOR;
		this.m_iMaxSelection = ShopGameObjects.ShopObjectsArmors.Count - 1;
		this.UpdatePlayerEquip();
		this.PerformOpenObjectShop();
	}

	public void OnWeaponShopClick()
	{
		// This works like OnArmorShopClick, but a weapon must match on both MeshID and TextureID.
		int iIndex = 0;
		foreach (PlayerObjectSlot pos in ShopGameObjects.ShopObjectsWeapons)
		{
			if (pos.MeshID == this.m_mpaPlayerAvatar.EquipWeapon.MeshID && pos.TextureID == this.m_mpaPlayerAvatar.EquipWeapon.TextureID)
			{
				this.m_iCurrentSelection = iIndex;
				this.m_posWeaponCurrent = pos;
				break;
			}
			iIndex++;
		}
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_WEAPON;
		this.m_iMaxSelection = ShopGameObjects.ShopObjectsWeapons.Count - 1;
		this.UpdatePlayerEquip();
		this.PerformOpenObjectShop();
	}

	public void OnShieldShopClick()
	{
		int iIndex = 0;
		foreach (PlayerObjectSlot pos in ShopGameObjects.ShopObjectsShields)
		{
			if (pos.MeshID == this.m_mpaPlayerAvatar.EquipShield.MeshID && pos.TextureID == this.m_mpaPlayerAvatar.EquipShield.TextureID)
			{
				this.m_iCurrentSelection = iIndex;
				this.m_posShieldCurrent = pos;
				break;
			}
			iIndex++;
		}
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_SHIELD;
		this.m_iMaxSelection = ShopGameObjects.ShopObjectsShields.Count - 1;
		this.UpdatePlayerEquip();
		this.PerformOpenObjectShop();
	}

	public void OnHelmetShopClick()
	{
		int iIndex = 0;
		foreach (PlayerObjectSlot pos in ShopGameObjects.ShopObjectsHelmets)
		{
			if (pos.MeshID == this.m_mpaPlayerAvatar.EquipHelment.MeshID && pos.TextureID == this.m_mpaPlayerAvatar.EquipHelment.TextureID)
			{
				this.m_iCurrentSelection = iIndex;
				this.m_posHelmetCurrent = pos;
				break;
			}
			iIndex++;
		}
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_HELMET;
		this.m_iMaxSelection = ShopGameObjects.ShopObjectsHelmets.Count - 1;
		this.UpdatePlayerEquip();
		this.PerformOpenObjectShop();
	}

	/// <summary>
	/// The buy button has three states. Unlocked items show Equip! and are clickable. Locked items
	/// show their cost and are disabled with the lock icon only when the cost exceeds the money.
	/// For example, a cost of 300 with 250 money disables the button, while 300 money enables it.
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

	private void SaveEquipState()
	{
		// There are thirteen values in a fixed order: seven armor values in the same order as the
		// armor preview list, then shield, helmet and weapon mesh and texture.
		ArrayList aEquipState = new ArrayList();
		aEquipState.Add(this.m_posArmorCurrent.TextureID);
		aEquipState.Add(this.m_posArmorCurrent.ShoulderLeftMeshID);
		aEquipState.Add(this.m_posArmorCurrent.ShoulderRightMeshID);
		aEquipState.Add(this.m_posArmorCurrent.ShoulderTextureID);
		aEquipState.Add(this.m_posArmorCurrent.BraceLeftMeshID);
		aEquipState.Add(this.m_posArmorCurrent.BraceRightMeshID);
		aEquipState.Add(this.m_posArmorCurrent.BraceTextureID);
		aEquipState.Add(this.m_posShieldCurrent.MeshID);
		aEquipState.Add(this.m_posShieldCurrent.TextureID);
		aEquipState.Add(this.m_posHelmetCurrent.MeshID);
		aEquipState.Add(this.m_posHelmetCurrent.TextureID);
		aEquipState.Add(this.m_posWeaponCurrent.MeshID);
		aEquipState.Add(this.m_posWeaponCurrent.TextureID);
		this.SendGameplayMessage(IGameplaySubject.GAMEMESSAGE.GM_SAVEPLAYERSTATE_EQUIP, aEquipState);
	}

	private void UpdatePlayerEquip()
	{
		this.m_aArgsToSend.Clear();
		// This is the fallback message when the state is SS_MAIN and no case below applies.
		IGameplaySubject.GAMEMESSAGE enMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERHELMET;
		switch (this.m_enCurrentState)
		{
		case ShopManager.SHOPSTATE.SS_WEAPON:
		{
			enMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERWEAPON;
			PlayerObjectSlot posWeapon = ShopGameObjects.ShopObjectsWeapons[this.m_iCurrentSelection] as PlayerObjectSlot;
			this.m_aArgsToSend.Clear();
			this.m_aArgsToSend.Add(posWeapon.MeshID);
			this.m_aArgsToSend.Add(posWeapon.TextureID);
			this.m_guiDescription.GetComponent<UILabel>().text = posWeapon.Description;
			this.CheckIfBuyable(posWeapon);
			break;
		}
		case ShopManager.SHOPSTATE.SS_SHIELD:
		{
			enMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERSHIELD;
			PlayerObjectSlot posShield = ShopGameObjects.ShopObjectsShields[this.m_iCurrentSelection] as PlayerObjectSlot;
			this.m_aArgsToSend.Clear();
			this.m_aArgsToSend.Add(posShield.MeshID);
			this.m_aArgsToSend.Add(posShield.TextureID);
			this.m_guiDescription.GetComponent<UILabel>().text = posShield.Description;
			this.CheckIfBuyable(posShield);
			break;
		}
		case ShopManager.SHOPSTATE.SS_HELMET:
		{
			enMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERHELMET;
			PlayerObjectSlot posHelmet = ShopGameObjects.ShopObjectsHelmets[this.m_iCurrentSelection] as PlayerObjectSlot;
			this.m_aArgsToSend.Clear();
			this.m_aArgsToSend.Add(posHelmet.MeshID);
			this.m_aArgsToSend.Add(posHelmet.TextureID);
			this.m_guiDescription.GetComponent<UILabel>().text = posHelmet.Description;
			this.CheckIfBuyable(posHelmet);
			break;
		}
		case ShopManager.SHOPSTATE.SS_ARMOR:
		{
			enMessage = IGameplaySubject.GAMEMESSAGE.GM_CHANGEPLAYERARMOR;
			// Armor sends seven values with TextureID first and no body MeshID, unlike the
			// two-value mesh-and-texture lists of the other categories.
			ArmorObjectSlot posArmor = ShopGameObjects.ShopObjectsArmors[this.m_iCurrentSelection] as ArmorObjectSlot;
			this.m_aArgsToSend.Clear();
			this.m_aArgsToSend.Add(posArmor.TextureID);
			this.m_aArgsToSend.Add(posArmor.ShoulderLeftMeshID);
			this.m_aArgsToSend.Add(posArmor.ShoulderRightMeshID);
			this.m_aArgsToSend.Add(posArmor.ShoulderTextureID);
			this.m_aArgsToSend.Add(posArmor.BraceLeftMeshID);
			this.m_aArgsToSend.Add(posArmor.BraceRightMeshID);
			this.m_aArgsToSend.Add(posArmor.BraceTextureID);
			this.m_guiDescription.GetComponent<UILabel>().text = posArmor.Description;
			this.CheckIfBuyable(posArmor);
			break;
		}
		}
		// This sends a preview only; the committed slot fields are not touched, so Back can undo
		// it.
		this.SendGameplayMessage(enMessage, this.m_aArgsToSend);
	}

	public override void ExecuteRecivedMessage(IGameplaySubject.GAMEMESSAGE iMessage, object iArgs = null)
	{
		switch (iMessage)
		{
		case IGameplaySubject.GAMEMESSAGE.GM_OPENBLACKSMITH:
			// The money label is refreshed on every open so it shows PlayerMoney at that moment.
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
		// The shop camera is active only while a category view is open.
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
		this.m_goProtagonist = GameObject.Find(GameplayStaticParams.PLAYERNAME);
		NGUITools.SetActive(this.m_goScreenShopPanel, true);
		NGUITools.SetActive(this.m_goMainPanel, true);
		NGUITools.SetActive(this.m_goObjectShopPanel, false);
		NGUITools.SetActive(this.m_goMainGameScreen, false);
		// Every open starts on the main panel, whatever state the shop was closed in.
		this.m_enCurrentState = ShopManager.SHOPSTATE.SS_MAIN;
	}

	private void PerformCloseBlackSmith()
	{
		// The state is not reset here; PerformOpenBlackSmith sets SS_MAIN on the next open.
		NGUITools.SetActive(this.m_goMainPanel, false);
		NGUITools.SetActive(this.m_goScreenShopPanel, false);
		NGUITools.SetActive(this.m_goObjectShopPanel, false);
		NGUITools.SetActive(this.m_goMainGameScreen, true);
	}
}
