/*
 * Sets up the gameplay scene in Awake. It enables the saved vehicle and paints it with the saved
 * color. In career mode it hides the free mode root and enables the level that matches the mission
 * and level numbers. It then picks the sky, light and fog for the mission mode and moves the car
 * to the level's starting point. Mission modes run from 1 to 3 and levels start at 1, so lookups
 * by these numbers subtract one.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour
{
    public GameObject FreeMode;


    public GameObject[] CarsList;
    public MeshRenderer[] CarsBodyList;
    public Color[] CarColorList;

    public GameObject[] LevelList;

    public levelLimoSimulator currlevel;

    int CarIndex;

    int pos;
    public Transform[] StartingPoint;

    [HideInInspector]
    public Color carColorGen;


    public Material[] skyList;
    public Color[] lightColorList;
    public Skybox mainCamSkybox;
    public Light directionalLight;
    public Transform[] CarInitPos;
    public MiniMapController miniMapController;

    public GameObject rain;
    void OnEnable()
    {
    }
    // Use this for initialization
    void Awake()
    {

        CarEnable();

        if (Constants.gameMode == Constants.GameMode.Career)
        {
            FreeMode.SetActive(false);

            CheckLevelToEnable();
        }

        ChangeSkyBox();

        // StartingPos runs last, so it overrides the mission position set in CarEnable.
        StartingPos();
    }
    public Color rainy, night, sunny;

    public void StartingPos()
    {
        // StartingPoint is indexed by level alone, not by mission mode: level 3 uses
        // StartingPoint[2] in every mode.
        CarsList[CarIndex].transform.position = StartingPoint[UIController.SelectedLevel - 1].position;
        CarsList[CarIndex].transform.rotation = StartingPoint[UIController.SelectedLevel - 1].rotation;
        Debug.Log("level");
    }

    void ChangeSkyBox()
    {
        int missionMode = UIController.SelectedMissionMode;
        rain.SetActive(false);
        if (Constants.gameMode == Constants.GameMode.Free)
        {
            // Range(1, 4) excludes 4, so free mode gets 1, 2 or 3, the cases the switch handles.
            missionMode = UnityEngine.Random.Range(1, 4);
        }
        // Any other mode matches no case, which leaves the sky, light and fog as they were with
        // rain switched off.
        switch (missionMode)
        {
            case 1:
                mainCamSkybox.material = skyList[missionMode - 1];
                directionalLight.color = lightColorList[missionMode - 1];
                RenderSettings.fogColor = sunny;
                break;
            case 2:
                mainCamSkybox.material = skyList[missionMode - 1];
                directionalLight.color = lightColorList[missionMode - 1];
                RenderSettings.fogColor = night;
                break;
            case 3:
                mainCamSkybox.material = skyList[missionMode - 1];
                directionalLight.color = lightColorList[missionMode - 1];
                rain.SetActive(true);
                RenderSettings.fogColor = rainy;
                break;
        }
    }
    void CarEnable()
    {

        CarIndex = PlayerPrefs.GetInt("SelectedVehicle", 0);
        CarsList[CarIndex].SetActive(true);
        CarColorChange();
        // The vehicle at index 1 skips the mission start position and keeps its scene placement
        // until StartingPos runs.
        if (CarIndex != 1)
        {
            CarsList[CarIndex].transform.position = CarInitPos[UIController.SelectedMissionMode - 1].transform.position;
            CarsList[CarIndex].transform.rotation = CarInitPos[UIController.SelectedMissionMode - 1].transform.rotation;
        }
    }

    public void CarColorChange()
    {
        int SelectedCarColor = PlayerPrefs.GetInt("SelectedVehicleColor", 0);

        // SelectedVehicleColor indexes CarColorList, and the color goes to the body renderer at
        // the same index as the car.
        carColorGen = CarColorList[SelectedCarColor];
        CarsBodyList[CarIndex].material.color = carColorGen;
    }

    void CheckLevelToEnable()
    {
        if (Constants.gameMode == Constants.GameMode.Career)
        {
            int CurrSelectedMission = 0;
            if (UIController.SelectedMissionMode == 1)
            {
                CurrSelectedMission = UIController.SelectedLevel;
            }
            else if (UIController.SelectedMissionMode == 2)
            {
                // Each mission mode covers 10 entries in LevelList: mode 2, level 3 gives 13 and
                // enables LevelList[12].
                CurrSelectedMission = 10 + UIController.SelectedLevel;
            }
            else if (UIController.SelectedMissionMode == 3)
            {
                CurrSelectedMission = 20 + UIController.SelectedLevel;
            }

            LevelList[CurrSelectedMission - 1].SetActive(true);
        }
    }
}
