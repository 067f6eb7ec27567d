/*
 * Console commands, each a public method tagged with ConfigAttribute and its command name and
 * given the command's arguments as a string array. They cover audio volume and buffers, a texture
 * report written as XML with optional PNG export, and screen resolution. They also cover garbage
 * collection, test asserts and errors, the console's message cap, the Flash camera, a free-fly
 * camera and quitting. Results and failures are reported through CLI logging or Unity's Debug log.
 */
using UnityEngine;
using System.Xml;
using System.IO;
using CydeRa;
using Lobby.Tools;
using System.Collections.Generic;
using Native;
using Profiler = UnityEngine.Profiler;

public class UnityConsoleCommands
{
    [ConfigAttribute("sound")]
    public void SetSound(string[] args)
    {
        float volume;
        // args[0] is parsed as a float; if parsing fails, the music volume is left unchanged and
        // only a message is logged.
        if (float.TryParse(args[0], out volume))
        {
            Unity.Components.SoundsManager.Sound.MusicVolume = volume;
            CLI.Debug("Volume = {0}", volume);
        }
        else
        {
            CLI.Debug("Wrong param type!");
        }
    }
    
    [ConfigAttribute("save_fonts")]
    public void saveFont(string[] args)
    {
        Flash.FontStorage.CacheFontStorage("FlashUI/fontStorage.bin");
    }
    
    [ConfigAttribute("dump_textures_info")]
    public void DumpTexturesInfo(string[] args)
    {
        // FindObjectsOfTypeAll returns every loaded texture, including assets not placed in a
        // scene.
        Texture[] textures = Resources.FindObjectsOfTypeAll(typeof(Texture)) as Texture[];
        string reportFolder = Application.dataPath + "/TexturesReport/";
        
        // make report folder
        if (Application.isEditor)
        {
            // In the editor dataPath points at the Assets folder, so the report goes one level up,
            // beside it.
            reportFolder = Application.dataPath + "/../TexturesReport/";
        }
        
        if (!Directory.Exists(reportFolder))
        {
            Directory.CreateDirectory(reportFolder);
        }
        
        // check for dump textures
        bool dumpTextures = false;
        string texturesFolder = string.Empty;
        
        // With -f as the first argument, each Texture2D is also saved as a PNG under Textures/.
        if (args.Length > 0 && args[0] == "-f")
        {
            dumpTextures = true;
            texturesFolder = reportFolder + "Textures/";
            
            if (!Directory.Exists(texturesFolder))
            {
                Directory.CreateDirectory(texturesFolder);
            }            
        }
        
        // sorting all textures for area (descending)
        System.Array.Sort(textures, delegate(Texture a, Texture b) { return b.width * b.height - a.width * a.height; });
        
        // write info to file
        string reportFile = reportFolder + "TexturesInfo.xml";
        using (XmlWriter writer = XmlWriter.Create(reportFile))
        {
            writer.WriteStartElement("TexturesInfo");
            for (int i = 0; i < textures.Length; i++)
            {
                // The index suffix keeps names unique, since several textures can share a name;
                // the same string also names the PNG file.
                string texName = textures[i].name + "#" + i;
                writer.WriteStartElement("Texture");

                writer.WriteElementString("Name", texName);
                writer.WriteElementString("Width", textures[i].width.ToString());
                writer.WriteElementString("Height", textures[i].height.ToString());
                // Memory is the runtime size reported by the Profiler, in bytes.
                writer.WriteElementString("Memory", Profiler.GetRuntimeMemorySize(textures[i]).ToString());
                
                if (textures[i] is Texture2D)
                {
                    Texture2D tex2d = textures[i] as Texture2D;
                    writer.WriteElementString("Format", tex2d.format.ToString());
                    
                    if (dumpTextures)
                    {                                            
                        try
                        {
                            // EncodeToPNG throws for textures that are not readable. The catch
                            // then logs a warning and records Readable as false instead of
                            // stopping the report.
                            byte[] bytes = (textures[i] as Texture2D).EncodeToPNG();
                            FileStream pngFile = new FileStream(texturesFolder + texName + ".png", FileMode.OpenOrCreate);
                            pngFile.Write(bytes, 0, bytes.Length);
                            pngFile.Close();
                            // Without -f, Texture2D entries get no Readable element at all.
                            writer.WriteElementString("Readable", "true");
                        }
                        catch (System.Exception error)
                        {
                            Debug.LogWarning(string.Format("Can't save texture {0} to file. Not readable. {1}", texName, error.Message));
                            writer.WriteElementString("Readable", "false");
                        }
                    }
                }
                else
                {
                    writer.WriteElementString("Format", "--");
                    writer.WriteElementString("Readable", "--");
                }
                
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.Flush();
        }
        Debug.Log(string.Format("Saving to {0}", reportFile));
    }
    
    [ConfigAttribute("crash")]
    public void Crash(string[] args)
    {
        GameObject gameObject = new GameObject("Crash");
        gameObject.AddComponent<Collider>();
        Application.Quit();
    }
    
    [ConfigAttribute("building_effect_test")]
    public void BuildingEffectTest(string[] args)
    {
        // A missing object or a missing component is reported as a DataAssert rather than thrown.
        GameObject go = 
            GameObject.FindGameObjectWithTag("uScriptBase");
        
        if (go != null)
        {
            if (go.GetComponent<uScript_MyInputEvents>() != null)
            {
                go.GetComponent<uScript_MyInputEvents>().PlayBuildingEffect(Accessor.Gate);
            }
            else
            {
                CLI.DataAssert("Component 'uScript_MyInputEvents' not found on 'uScriptBase' tagged object.");
            }
        }
        else
        {
            CLI.DataAssert("GameObject with tag 'uScriptBase' not found on stage.");
        }
    }

    [ConfigAttribute("resolution")]
    public void SetFacebookResolution(string[] args)
    {
        try
        {
            // Expects width, height and a third number that is 1 for fullscreen: "resolution 1280
            // 720 1" asks for 1280x720 fullscreen. Missing or non-numeric arguments throw, and the
            // catch logs them.
            int width = System.Convert.ToInt32(args[0]);
            int height = System.Convert.ToInt32(args[1]);
            int faceLive = System.Convert.ToInt32(args[2]);
            Screen.SetResolution(width, height, faceLive == 1);
            CLI.Debug("Resolution changed to " + width + "x" + height);
        }
        catch (System.Exception ex)
        {
            CLI.Debug(ex.ToString()); 
        }
    }
    
    [ConfigAttribute("play_sound")]
    public void Play(string[] args)
    {
        // Starts two sound chains, each holding one clip, with different timing arguments.
        List<string> sounds = new List<string>();
        sounds.Add("FactionSelectionAbmientSounds");
        Unity.Components.SoundsManager.Sound.PlayChain(sounds, 3.0f, 0.0f, true, 0.5f);
        sounds = new List<string>();
        sounds.Add("MainTheme");
        Unity.Components.SoundsManager.Sound.PlayChain(sounds, 0.0f, 20.0f, true, 0.0f);
    }
    
    [ConfigAttribute("audio_buffer")]
    public void Audio(string[] args)
    {
        int length, num;
        // With no arguments the current DSP buffer settings are only reported. Otherwise the first
        // two arguments are applied and read back, so the log shows what Unity actually accepted.
        if (args.Length == 0)
        {
            AudioSettings.GetDSPBufferSize(out length, out num);
            CLI.Info("buffer l {0}, buffers {1}", length, num);
            
        }
        else
        {
            length = System.Convert.ToInt32(args[0]);
            num = System.Convert.ToInt32(args[1]);
            AudioSettings.SetDSPBufferSize(length, num);
            AudioSettings.GetDSPBufferSize(out length, out num);
            
            CLI.Info("Setted: buffer l {0}, buffers {1}",length, num);
            
        }
        
    }

	[ConfigAttribute("gc_collect")]
    public void GCCollect(string[] args)
    {
        CLI.Debug("Memory usage: {0} ({1})", Profiler.usedHeapSize, System.GC.GetTotalMemory(false));
        CLI.Debug("Collecting...");
        // Collects only generation 0. The two reports around it show Unity's used heap size and
        // the managed total, without forcing a further collection.
        System.GC.Collect(0);
        CLI.Debug("Memory usage: {0} ({1})", Profiler.usedHeapSize, System.GC.GetTotalMemory(false));
    }
    
    [ConfigAttribute("assert")]
    public void TestAssert(string[] args)
    {
        string result = "Test assert: ";
        // Arguments are joined with no separator: "assert a b" logs "Test assert: ab".
        foreach (string arg in args)
        {
            result += arg;
        }
        CLI.Assert(result);
    }
    
    [ConfigAttribute("dataassert")]
    public void TestDataAssert(string[] args)
    {
        string result = "Test dataassert: ";
        foreach (string arg in args)
        {
            result += arg;
        }
        CLI.DataAssert(result);
    }
    
    [ConfigAttribute("error")]
    public void TestError(string[] args)
    {
        string result = "Test error: ";
        foreach (string arg in args)
        {
            result += arg;
        }
        CLI.Error(result);
    }
    
    [ConfigAttribute("max_messages")]
    public void SetMaxMessages(string[] args)
    {
        if (args.Length > 0)
        {
            // With no argument nothing changes; a non-numeric value makes Convert.ToInt32 throw,
            // and this method does not catch it.
            int value = System.Convert.ToInt32(args[0]);
            Accessor.ConsoleUI.MaxMessages = value;
        }
    }
    
    [ConfigAttribute("magic_crash_word")]
    public void EmulateCrash(string[] args)
    {
        NativeCode.EmulateCrash();
    }
    
    [ConfigAttribute("disable_flash_render")]
    public void DisableFlashRender(string[] args)
    {
        // Only the camera component on the __FLASH object is switched off; enable_flash_render
        // turns it back on.
        GameObject.Find("__FLASH").camera.enabled = false;
    }
    
    [ConfigAttribute("enable_flash_render")]
    public void EnableFlashRender(string[] args)
    {
        GameObject.Find("__FLASH").camera.enabled = true;
    }
    
    [ConfigAttribute("free_camera")]
    public void FreeCamera(string[] args)
    {
        // Toggles a free-fly camera. If one is on the main camera, it is removed and the mode
        // switcher is reactivated; otherwise the switcher is deactivated and a new FreeFlyCamera
        // is added.
        FreeFlyCamera cam = Camera.mainCamera.GetComponent<FreeFlyCamera>();
        CameraModeSwitcher cameraSwitcher = Camera.mainCamera.GetComponent<CameraModeSwitcher>();
        if (cam != null)
        {
            // Destroy takes effect at the end of the frame, so the component still exists during
            // the rest of this call.
            Object.Destroy(cam);
            if (cameraSwitcher != null)
            {
                cameraSwitcher.ActivateCamera();                
            }
            
            CLI.Debug("Free camera deactivated");
        }
        else
        {
            if (cameraSwitcher != null)
            {
                cameraSwitcher.DeactivateCamera();
            }
            Camera.mainCamera.gameObject.AddComponent<FreeFlyCamera>();
            CLI.Debug("Free camera activated");
        }
    }
    
    [ConfigAttribute("quit")]
    public void Quit(string[] args)
    {
        CLI.Debug("Quit game");
        Application.Quit();
    }
}
