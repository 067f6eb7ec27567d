/*
 * Exposes play, pause, resume and stop requests for a named script as node events. Play also files
 * its callback in UScriptProvider.DelegatesStorage and passes the returned id in the event args. A
 * graph handling Play can then claim the callback through the register-handler node.
 */
using System;
using ViewModel;
using UScriptProvider = Unity.Components.UScriptProvider;
using UnityEngine;

[NodePath("Castle/Script Provider")]
[FriendlyName("Script Provider Events")]
[NodeAutoAssignMasterInstance(true)]
[NodeComponentType(typeof(Transform))]
public class uScript_ScriptProviderEvents: uScriptEvent, IUScriptProvider
{
	public class PlayScriptEventArgs : System.EventArgs
	{
		public PlayScriptEventArgs( string scriptName, int callbackId )
		{
			_callbackId = callbackId;
			_scriptName = scriptName;
		}

		public PlayScriptEventArgs( string scriptName )
		{
			_scriptName = scriptName;
		}

		[FriendlyName( "Script Name" )]
		public string ScriptName
		{
			get { return _scriptName; }
		}

		[FriendlyName( "Callback ID" )]
		public int CallbackId
		{
			get { return _callbackId; }
		}

		private string _scriptName = string.Empty;
		/// <summary>
		/// This stays -1 when only a name is given, which is how Pause, Resume and Stop build their
		/// args.
		/// </summary>
		private int _callbackId = -1;
	}

	[FriendlyName( "Play" )]
	public event Action<object, PlayScriptEventArgs> PlayEvent;

	[FriendlyName( "Pause" )]
	public event Action<object, PlayScriptEventArgs> PauseEvent;

	[FriendlyName( "Resume" )]
	public event Action<object, PlayScriptEventArgs> ResumeEvent;

	[FriendlyName( "Stop" )]
	public event Action<object, PlayScriptEventArgs> StopEvent;

	public void Play( string scriptName, Action callback )
	{
		if( PlayEvent != null )
		{
			// The id is stored before PlayEvent is raised, because handlers read it from the args
			// and may register it during that call.
			var callback_id = UScriptProvider.DelegatesStorage.Add( callback );

			PlayEvent( this, new PlayScriptEventArgs( scriptName, callback_id ) );

			// If no handler claimed the id while the event ran, the callback runs at once. With no
			// Play subscriber, nothing is stored and the callback never runs.
			if( !UScriptProvider.DelegatesStorage.IsHandlerRegistred( callback_id ) )
			{
				if( callback != null )
					callback();
			}
		}
	}

	public void Pause( string scriptName )
	{
		if( PauseEvent != null )
			PauseEvent( this, new PlayScriptEventArgs( scriptName ) );
	}

	public void Resume( string scriptName )
	{
		if( ResumeEvent != null )
			ResumeEvent( this, new PlayScriptEventArgs( scriptName ) );
	}

	public void Stop( string scriptName )
	{
		if( StopEvent != null )
			StopEvent( this, new PlayScriptEventArgs( scriptName ) );
	}
}
