/*
 * Holds a rocket level whose upgrade costs grow with it, and shows the current costs in a UI text.
 * A button press checks the shared Inventory against the cost list. If enough is held, it spends
 * each cost as a negative amount, raises the level and rebuilds the list and the text. PlanetsMenu
 * reads the level to allow a launch.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class Resource
{
    public string resourceName;
    public int amount;
}
public class Rocket : MonoBehaviour
{
    public int level = 1;
    public List<Resource> requiredResources = new List<Resource>();
    public Text upgradeInfoText; // Текст для отображения информации об улучшении
    public Button upgradeButton; // Кнопка для улучшения

    void Start()
    {
        // The cost list must exist before the info text prints it. Any list set in the Inspector
        // is replaced here.
        UpdateRequiredResources();
        UpdateUpgradeInfo(); // Обновляем информацию об улучшении при старте
        upgradeButton.onClick.AddListener(TryUpgradeRocket); // Привязываем метод к нажатию кнопки
    }

    void UpdateRequiredResources()
    {
        requiredResources.Clear();
        // Costs scale linearly with level: at level 1 the three costs are 1, 3 and 5, and at level
        // 2 they are 2, 6 and 10.
        requiredResources.Add(new Resource { resourceName = "Железо", amount = level });
        requiredResources.Add(new Resource { resourceName = "Дерево", amount = level * 3 });
        requiredResources.Add(new Resource { resourceName = "Камень", amount = level * 5 });
    }

    void UpdateUpgradeInfo()
    {
        string info = "Улучшение ракеты \n(Уровень: " + level + ")\nНеобходимые ресурсы:\n";
        foreach (Resource resource in requiredResources)
        {
            info += resource.resourceName + ": " + resource.amount + "\n";
        }
        upgradeInfoText.text = info; // Обновляем текст
    }

    void TryUpgradeRocket()
    {
        if (CanUpgrade())
        {
            Upgrade();
            UpdateUpgradeInfo(); // Обновляем информацию после улучшения
        }
        else
        {
            Debug.Log("Недостаточно ресурсов для улучшения.");
        }
    }

    public bool CanUpgrade()
    {
        foreach (var resource in requiredResources)
        {
            int playerResourceAmount = Inventory.instance.GetResourceAmount(resource.resourceName);
            // Returns at the first resource that falls short, so only that one is logged.
            if (playerResourceAmount < resource.amount)
            {
                Debug.Log("Недостаточно ресурса " + resource.resourceName + ". Нужно: " + resource.amount + ", есть: " + playerResourceAmount);
                return false;
            }
        }
        return true;
    }

    public void Upgrade()
    {
        // Checks again so that a direct call cannot spend what the player lacks. Through
        // TryUpgradeRocket the check runs twice.
        if (CanUpgrade())
        {
            foreach (var resource in requiredResources)
            {
                // Списание ресурсов
                Inventory.instance.AddResource(resource.resourceName, -resource.amount);
            }

            level += 1;
            // Costs are rebuilt for the new level here, before TryUpgradeRocket refreshes the
            // text.
            UpdateRequiredResources();
            Debug.Log("Ракета улучшена до уровня " + level);
        }
        else
        {
            Debug.Log("Недостаточно ресурсов для улучшения ракеты.");
        }
    }
}
