-- Updates of an installed Aurora database, one slice per version (the setup wizard's
-- UpdateScript.txt). A slice follows its version's line and brings a database of that version to
-- the next line's version; the wizard runs the slices from the installed version's line to the
-- line of the version it installs (its product version). MariaDB statements, each slice ending
-- with GO on its own line.
-- Version 0.9.0
-- Hot-folder items gained the place their container moves to and the move's status.
ALTER TABLE tbl_HotFolderItem ADD COLUMN IF NOT EXISTS NewLocation VARCHAR(2048);
ALTER TABLE tbl_HotFolderItem ADD COLUMN IF NOT EXISTS Status VARCHAR(64);
GO
-- Version 1.0.0
