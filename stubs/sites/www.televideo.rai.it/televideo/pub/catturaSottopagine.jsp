<html><body>pagina <b>206/1</b><br>pagina <b>206/2</b><br>pagina <b>206/3</b><br></body></html>
