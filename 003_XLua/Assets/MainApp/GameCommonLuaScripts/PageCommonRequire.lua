-- Placeholder: the game's PageCommonRequire module did not ship.
return {}
