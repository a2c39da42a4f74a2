-- Stand-in for the game's hot-fix script MMData (bundle luadata_public): LuaManager.UpdateLua runs it once at start.
-- It patches nothing; a real hot-fix would set CS.Http fields or xlua.hotfix the [Hotfix] classes here.
print("MMData: hot-fix script from the stand-in server ran; no patches")
