/// <summary>
/// Holds the English text for eight prompt dialogs as parallel arrays indexed by prompt number,
/// plus a table of tutorial lines. One prompt index selects the same slot in each array: title, two
/// body lines or a middle line, yes and no labels, and an optional middle button. Adding a prompt
/// means appending to every array at the same position and raising PromptNumber.
/// </summary>
public class StringName
{
	/// <summary>
	/// Index order by title: 0 Reset Career, 1 Reset World Cup, 2 Release Player, 3 Quit Match, 4
	/// Rate, 5 Punishment, 6 Successfully Get, 7 Team Profile.
	/// </summary>
	public static string[] PromptTitle = new string[]{"Reset Career", "Reset World Cup", "Release Player", "Quit Match", "Rate", "Punishment", "Successfully Get", "Team Profile"};
	
	/// <summary>
	/// Each prompt splits its body text over this line and PromptInfoLine2; prompt 2 leaves both
	/// empty and uses PromptInfoMiddle instead.
	/// </summary>
	public static string[] PromptInfoLine1 = new string[]{"Sure to reset your progress", 
														  "Sure to reset your progress",
														  "",
														  "Quiting the match will lead to a 0:3",
														  "Enjoy yourself in Ultimate Soccer?",
														  "Having too much players sent off,",
														  "Congratulations! Would you like to",
														  "Would you like to retain the previous"
													     };
	
	public static string[] PromptInfoLine2 = new string[]{"in CAREER Mode?", 
															"in World Cup?", 
															"", 
															"defeat without any bonus, are you sure? ", 
															"We expect a 5-Star rate if you like.", 
															"this match is sentenced to a 0:3 defeat.", 
															"manage your Line-up now?", 
															"team or to choose a another one?"
														  };
	
	public static string[] PromptInfoMiddle = new string[]{"", "", "Sure to release this player?", "", "", "", "", ""};
	
	/// <summary>
	/// For prompt 4 the yes slot reads Later and the no slot reads Rate, so the slot name does not
	/// imply which choice is the positive one.
	/// </summary>
	public static string[] PromptButtonYes = new string[]{"Reset", "Reset", "Release", "Quit", "Later", "", "Later", "Retain"};
	
	public static string[] PromptButtonNo = new string[]{"Cancel", "Cancel", "Cancel", "Cancel", "Rate", "", "Check Now", "New Team"};
	
	/// <summary>
	/// Only prompt 5 has a middle label, Next. Its yes and no labels are empty, and its
	/// PromptButtonShowMiddle entry is the only true one.
	/// </summary>
	public static string[] PromptButtonMiddle = new string[]{"", "", "", "", "", "Next", "", ""};
	
	public static bool[] PromptButtonShowMiddle = new bool[]{false, false, false, false, false, true, false, false};
	
	/// <summary>
	/// A rectangular 26 by 4 array: each row is one tutorial step and each column one display line.
	/// Shorter messages are padded with empty strings to keep every row four long.
	/// </summary>
	public static string[,] PromptTutorials = {{"Manage your players ", 
												"in Team Management.",
												"",
												""
											  },
											  {"Check the information ", 
												"about your next match.",
												"You can TAP to see the ",
												"whole fixture."
											  },
											  {"Check your league position.",
												"You can TAP to see ",
												"the whole standings.",
												""
											  },

											  {"Drag to substitute players.",
												"",
												"",
												""
											  },

											  {"Give Training Classes your player.",
												"",
												"",
												""
											  },

											  {"Have a look around in ", 
												"the transfer market.",
												"",
												""
											  },

											  {"Get to the store for some purchase.",
												"",
												"",
												""
											  },
											  {"Tap to choose a player ", 
												"and find his attributes.",
												"",
												""
											  },
											  {"Pay and finish purchase.",
												"",
												"",
												""
											  },
											  {"You will obtain an ", 
												"opportunity to refresh",
												"the player list for free", 
												"after 5 matches."
											  },
											  {"Choose a category.",
												"",
												"",
												""
											  },
											  {"Purchase an item.",
												"",
												"",
												""
											  },
											  {"Choose a player that ", 
												"you want to develop.",
												"",
												""
											  },
											  {"Give him a training class.",
												"",
												"",
												""
											  },
											  {"Find the improvement ", 
												"of his attributes.",
												"",
												""
											  },
											  {"You can check the standings ", 
												"of all 8 groups.",
												"",
												""
											  },

											  {"Change your team's formation.",
												"",
												"",
												""
											  },

											  {"Switch positions of these 2 players.",
												"",
												"",
												""
											  },

											  {"Drag to substitute players.",
												"",
												"",
												""
											  },


											  {"Press any botton to serve.",
												"",
												"",
												""
											  },

											  {"Tap and hold to move players.",
												"",
												"",
												""
											  },

											  {"Pass the ball to one ", 
												"of your teammates.",
												"",
												""
											  },

											  {"Now press shoot.",
												"",
												"",
												""
											  },

											  {"Switch to another ", 
												"defending player.",
												"",
												""
											  },

											  {"Try to make a sliding tackle.",
												"",
												"",
												""
											  },

											  {"Now it's your time to performance. Good luck!",
												"",
												"",
												""
											  }
											  
											  };

	/// <summary>
	/// Must equal the length of each one-dimensional prompt array, which is 8 for all of them.
	/// </summary>
	public const int PromptNumber = 8;
	
	
}
