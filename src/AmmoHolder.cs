using UnityEngine;

/// <summary>
/// Tracks spare magazines and rounds in the current one; inReload is raised on the state changes
/// that call for a reload animation.
/// </summary>
[System.Serializable]
public class AmmoHolder
{
	public int maxHolders;
	public int maxInHolder;
	public int currentHoldersNum;
	public int currentAmmoInHolder;
	public bool inReload;

	// конструктор
	public AmmoHolder () 
	{
		currentHoldersNum = 1;
		currentAmmoInHolder = 10;
	}

	// проверка достаточности боезапаса
	public virtual bool isEnoughAmmo () { return currentHoldersNum>0 && currentAmmoInHolder>0; }
	
	// увеличение боезапаса. при первом инкременте устанавливаем флаг на перезарядку
	public virtual void incAmmo () 
	{
		// Checked before incrementing, so the flag is set only when filling starts from an empty
		// magazine.
		if (currentAmmoInHolder == 0) inReload = true; 
		if (currentAmmoInHolder < maxInHolder)  currentAmmoInHolder++;
	}

	// увеличение боезапаса. при первом инкременте устанавливаем флаг на перезарядку
	public virtual void incAmmo (int amount)
	{
		if (currentAmmoInHolder == 0) inReload = true; 
		if (currentAmmoInHolder < maxInHolder) currentAmmoInHolder = System.Math.Min(currentAmmoInHolder + amount, maxInHolder);
	}

	// уменьшение числа боезарядов в обойме. при обнулении обоймы уменьшаем счетчик числа обойм
	public virtual void decAmmo () 
	{
		if (currentAmmoInHolder > 0)  currentAmmoInHolder--;
		// An empty magazine is swapped out here: one is dropped and, if any remain, the count
		// refills to maxInHolder.
		if (currentAmmoInHolder == 0) 
		{ 
			delHolder();
			if (currentHoldersNum>0) currentAmmoInHolder = maxInHolder;  
		}
	}
	
	// уменьшение числа боезарядов в обойме. при обнулении обоймы уменьшаем счетчик числа обойм
	public virtual void decAmmo (int amount) 
	{
		// Can go below zero, e.g. 2 rounds minus 5 gives -3, which the <= 0 check below still
		// treats as empty.
		if (currentAmmoInHolder > 0)  currentAmmoInHolder = currentAmmoInHolder - amount;
		if (currentAmmoInHolder <= 0) 
		{ 
			delHolder();
			if (currentHoldersNum>0) currentAmmoInHolder = maxInHolder;  
		}
	}
	
	// добавляем обойму
	public virtual void addHolder () { 
		if (currentHoldersNum == 0) inReload = true;
		if (currentHoldersNum < maxHolders) currentHoldersNum++;
	}

	// добавляем обойму
	public virtual void addHolder (int amount) { 
		if (currentHoldersNum == 0) inReload = true;
		if (currentHoldersNum < maxHolders) currentHoldersNum = System.Math.Min(currentHoldersNum + amount, maxHolders);
	}
	// удаляем обойму
	public virtual void delHolder () 
	{ 
		if (currentHoldersNum > 0)  currentHoldersNum--; 
		// A reload is flagged only when a magazine is left to load.
		if (currentHoldersNum > 0) inReload = true;
	}

	// удаляем обойму
	public virtual void delHolder (int amount) 
	{ 
		// Can go negative with a large amount; isEnoughAmmo then reports false.
		if (currentHoldersNum > 0)  currentHoldersNum -= amount; 
		if (currentHoldersNum > 0) inReload = true;
	}
}
