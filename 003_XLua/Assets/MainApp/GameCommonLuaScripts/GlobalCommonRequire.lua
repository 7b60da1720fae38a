-- Placeholder: the game's GlobalCommonRequire module did not ship.
return {}
